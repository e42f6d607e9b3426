// Stand-in for the stock users page model of Volo.Abp.Identity.Web, which no registry serves here;
// its full name names the users page's script bundle.
namespace Volo.Abp.Identity.Web.Pages.Identity.Users;

public class IndexModel : IdentityPageModel
{
}
