/*
 * Adds a login link to the main toolbar for anonymous visitors only. Other toolbars are returned
 * unchanged. The current user is resolved from the service provider per call, so the decision
 * follows each request's authentication state.
 */
using System.Threading.Tasks;
using Melteria.Management.Web.Components.Toolbar.LoginLink;
using Volo.Abp.AspNetCore.Mvc.UI.Theme.Shared.Toolbars;
using Volo.Abp.Users;
using Microsoft.Extensions.DependencyInjection;

namespace Melteria.Management.Web.Menus;

public class ManagementToolbarContributor : IToolbarContributor
{
    public virtual Task ConfigureToolbarAsync(IToolbarConfigurationContext context)
    {
        // Only the main toolbar is modified.
        if (context.Toolbar.Name != StandardToolbars.Main)
        {
            return Task.CompletedTask;
        }

        var currentUser = context.ServiceProvider.GetRequiredService<ICurrentUser>();

        // Authenticated users get no toolbar item from this contributor.
        if (!currentUser.IsAuthenticated)
        {
            context.Toolbar.Items.Add(new ToolbarItem(typeof(LoginLinkViewComponent)));
        }

        return Task.CompletedTask;
    }
}
