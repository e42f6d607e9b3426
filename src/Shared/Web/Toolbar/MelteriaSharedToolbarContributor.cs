/*
 * Adds the notifications view component to the main toolbar and leaves every other toolbar
 * unchanged.
 */
using System.Threading.Tasks;
using Melteria.Shared.Web.Pages.shared.Components.Notifications;
using Volo.Abp.AspNetCore.Mvc.UI.Theme.Shared.Toolbars;

namespace Melteria.Shared.Web.Toolbar;

public class MelteriaSharedToolbarContributor : IToolbarContributor
{
    public Task ConfigureToolbarAsync(IToolbarConfigurationContext context)
    {
        if (context.Toolbar.Name == StandardToolbars.Main)
        {
            // Inserting at index zero places the notifications item before any items already in
            // the list.
            context.Toolbar.Items.Insert(0, new ToolbarItem(typeof(NotificationsToolbarViewComponent)));
        }

        return Task.CompletedTask;
    }
}
