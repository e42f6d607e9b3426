// Stand-in for the module of Volo.Abp.TenantManagement.Web, which no registry serves here; it has no
// pages in this app.
using Volo.Abp.AspNetCore.Mvc.UI.Theme.Basic;
using Volo.Abp.Modularity;

namespace Volo.Abp.TenantManagement.Web;

[DependsOn(typeof(AbpAspNetCoreMvcUiBasicThemeModule))]
public class AbpTenantManagementWebModule : AbpModule
{
}
