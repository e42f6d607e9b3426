// Stand-in for the AbpExt WhatsApp menu contributor, which no registry serves here: the WhatsApp
// pages are not in this app, so it adds nothing.
using System.Threading.Tasks;
using Volo.Abp.UI.Navigation;

namespace AbpExt.WhatsApp.Web.Menus;

public class WhatsAppMenuContributor : IMenuContributor
{
    public Task ConfigureMenuAsync(MenuConfigurationContext context) => Task.CompletedTask;
}
