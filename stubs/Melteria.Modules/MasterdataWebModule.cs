// Stand-in for the platform's master data web module, which is not in this app; nothing of it is
// called.
using Volo.Abp.Modularity;

namespace Melteria.Masterdata.Web;

public class MasterdataWebModule : AbpModule
{
}
