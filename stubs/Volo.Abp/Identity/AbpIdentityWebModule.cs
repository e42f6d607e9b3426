// Stand-in for the module of Volo.Abp.Identity.Web, which no registry serves here: its menu item
// "AbpIdentity" under Administration holds Users at ~/Identity/Users, a page of the web project.
using System.Threading.Tasks;
using Volo.Abp.AspNetCore.Mvc.UI.Theme.Basic;
using Volo.Abp.Modularity;
using Volo.Abp.UI.Navigation;

namespace Volo.Abp.Identity.Web;

[DependsOn(typeof(AbpAspNetCoreMvcUiBasicThemeModule))]
public class AbpIdentityWebModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpNavigationOptions>(options => options.MenuContributors.Add(new AbpIdentityWebMainMenuContributor()));
    }
}

public class AbpIdentityWebMainMenuContributor : IMenuContributor
{
    public Task ConfigureMenuAsync(MenuConfigurationContext context)
    {
        if (context.Menu.Name == StandardMenus.Main)
        {
            context.Menu.GetAdministration().AddItem(
                new ApplicationMenuItem("AbpIdentity", "Identity", icon: "ti ti-users").AddItem(
                    new ApplicationMenuItem("AbpIdentity.Users", "Users", "~/Identity/Users").RequireAuthenticated()));
        }

        return Task.CompletedTask;
    }
}
