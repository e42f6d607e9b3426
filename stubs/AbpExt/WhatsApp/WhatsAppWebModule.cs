// Stand-in for the AbpExt WhatsApp web module, which no registry serves here: the WhatsApp pages
// are not in this app.
using Volo.Abp.Modularity;

namespace AbpExt.WhatsApp.Web;

public class WhatsAppWebModule : AbpModule
{
}
