// Stand-in for the module of Volo.Abp.SettingManagement.Web, which no registry serves here: its
// page is Pages/SettingManagement, and its menu item "SettingManagement" is under Administration.
using System.Threading.Tasks;
using Volo.Abp.AspNetCore.Mvc.UI.Theme.Basic;
using Volo.Abp.Modularity;
using Volo.Abp.UI.Navigation;

namespace Volo.Abp.SettingManagement.Web;

[DependsOn(typeof(AbpAspNetCoreMvcUiBasicThemeModule))]
public class AbpSettingManagementWebModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpNavigationOptions>(options => options.MenuContributors.Add(new SettingManagementMenuContributor()));
    }
}

public class SettingManagementMenuContributor : IMenuContributor
{
    public Task ConfigureMenuAsync(MenuConfigurationContext context)
    {
        if (context.Menu.Name == StandardMenus.Main)
        {
            context.Menu.GetAdministration().AddItem(
                new ApplicationMenuItem("SettingManagement", "Settings", "~/SettingManagement", "ti ti-settings").RequireAuthenticated());
        }

        return Task.CompletedTask;
    }
}
