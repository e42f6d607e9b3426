// Stand-in for the platform's user management web module, which is not in this app; nothing of it
// is called.
using Volo.Abp.Modularity;

namespace Melteria.UserManagement.Web;

public class UserManagementWebModule : AbpModule
{
}
