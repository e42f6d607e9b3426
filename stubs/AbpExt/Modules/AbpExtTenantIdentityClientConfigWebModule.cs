// Stand-in for the AbpExt tenant identity client configuration web module, which no registry
// serves here.
using Volo.Abp.Modularity;

namespace AbpExt.TenantIdentityClientConfig.Web;

public class AbpExtTenantIdentityClientConfigWebModule : AbpModule
{
}
