/*
 * Shapes the main and user menus of the management application. The main menu gets a Home entry at
 * the top, an iconised administration group with a fixed order of sub-items, a localization-text
 * entry and a top-level AI credits entry. The user menu has its default account-manage and logout
 * entries swapped for versions that point to the tenant's authorization server and the local
 * logout page. Menus with any other name are left untouched.
 */
using System;
using System.Threading.Tasks;
using Melteria.Management.Localization;
using Melteria.Shared.Extensions;
using Volo.Abp.Account.Localization;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.UI.Navigation;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.MultiTenancy;

namespace Melteria.Management.Web.Menus;

public class ManagementMenuContributor : IMenuContributor
{
    public async Task ConfigureMenuAsync(MenuConfigurationContext context)
    {
        // Dispatches on the menu name; other menus fall through with no changes.
        if (context.Menu.Name == StandardMenus.Main)
        {
            await ConfigureMainMenuAsync(context);
        }
        else if (context.Menu.Name == StandardMenus.User)
        {
            await ConfigureUserMenuAsync(context);
        }
    }

    private Task ConfigureMainMenuAsync(MenuConfigurationContext context)
    {
        var administration = context.Menu.GetAdministration();
        var l = context.GetLocalizer<ManagementResource>();

        // Only the icon of the existing administration group changes here.
        administration.Icon = "ti ti-tool";

        // Inserting at index 0 as well as giving order 0 keeps Home first in the list.
        context.Menu.Items.Insert(
            0,
            new ApplicationMenuItem(
                ManagementMenus.Home,
                l["Menu:Home"],
                "~/",
                icon: "ti ti-home",
                order: 0
            )
        );

        // Reorder administration submenu: Tenant Management (1), Identity (2), Setting Management (3)
        administration.SetSubItemOrder("TenantManagement", 1);
        // Shown only to authenticated users who hold the Management.LocalizationText permission.
        administration.AddItem(
            new ApplicationMenuItem(
                ManagementMenus.LocalizationText,
                l["Menu:LocalizationTexts"],
                url: "/LocalizationText/Index",
                icon: "ti ti-language",
                order: 4
            ).RequireAuthenticated().RequirePermissions("Management.LocalizationText")
        );

        // Added to the main menu, not to administration; order 900 places it after items with
        // lower orders. It needs authentication only, with no permission check.
        context.Menu.AddItem(
            new ApplicationMenuItem(
                ManagementMenus.AiCredits,
                l["Menu:AiCredits"],
                url: "/AiCredits",
                icon: "ti ti-coins",
                order: 900
            ).RequireAuthenticated()
        );

        administration.SetSubItemOrder("AbpIdentity", 2);
        administration.SetSubItemOrder("SettingManagement", 3);

        return Task.CompletedTask;
    }

    private Task ConfigureUserMenuAsync(MenuConfigurationContext context)
    {
        var l = context.GetLocalizer<ManagementResource>();
        var accountLocalizer = context.GetLocalizer<AccountResource>();
        var configuration = context.ServiceProvider.GetRequiredService<IConfiguration>();

        // Removing the default entries first keeps the re-added items from appearing twice.
        context.Menu.Items.RemoveAll(x => x.Name == "Account.Manage");
        context.Menu.Items.RemoveAll(x => x.Name == "Account.Logout");
        context.Menu.AddItem(new ApplicationMenuItem(
            "Account.Manage",
            accountLocalizer["MyAccount"],
            configuration.GetTenantAuthorizationUrl(context.ServiceProvider.GetRequiredService<ICurrentTenant>()).EnsureEndsWith('/') + "Account/Manage?returnUrl=" + (context.GetHttpContext().Request.IsHttps ? "https://" : "http://") + context.GetHttpContext().Request.Host.Value,
            icon: "ti ti-user",
            order: 1000,
            target: "_blank").RequireAuthenticated());

        // Order int.MaxValue - 1000, which is 2147482647, places logout after items with lower
        // orders.
        context.Menu.AddItem(
               new ApplicationMenuItem(
                   "Account.Logout",
                   l["Logout"],
                   url: "~/Account/Logout",
                   icon: "ti ti-logout",
                   order: int.MaxValue - 1000)
                       .RequireAuthenticated());

        return Task.CompletedTask;
    }
}
