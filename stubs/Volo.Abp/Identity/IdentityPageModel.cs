// Stand-in for the page model base of Volo.Abp.Identity.Web, which no registry serves here.
using Volo.Abp.AspNetCore.Mvc.UI.RazorPages;

namespace Volo.Abp.Identity.Web.Pages.Identity;

public abstract class IdentityPageModel : AbpPageModel
{
}
