// Stand-in for the AbpExt branch authority MVC UI module, which no registry serves here.
using Volo.Abp.Modularity;

namespace AbpExt.BranchAuthority.AspNetCore.Mvc.UI;

public class AbpExtBranchAuthorityAspNetCoreMvcUiModule : AbpModule
{
}
