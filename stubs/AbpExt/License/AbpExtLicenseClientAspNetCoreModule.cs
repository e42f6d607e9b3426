// Stand-in for the AbpExt licence client module, which no registry serves here.
using Volo.Abp.Modularity;

namespace AbpExt.License.Client.AspNetCore;

public class AbpExtLicenseClientAspNetCoreModule : AbpModule
{
}
