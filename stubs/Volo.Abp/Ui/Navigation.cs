// Stand-in for the menus of Volo.Abp.UI.Navigation, which no registry serves here. A menu is built
// per request by running the contributors in order; items that the user may not see are dropped,
// then groups left empty, and each level is sorted by Order.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Users;

namespace Volo.Abp.UI.Navigation;

public static class StandardMenus
{
    public const string Main = "Main";
    public const string User = "User";
}

public interface IMenuContributor
{
    Task ConfigureMenuAsync(MenuConfigurationContext context);
}

public class AbpNavigationOptions
{
    public List<IMenuContributor> MenuContributors { get; } = new();
}

public class ApplicationMenuItem
{
    public ApplicationMenuItem(string name, string displayName, string? url = null, string? icon = null, int order = 1000, string? target = null)
    {
        Name = name;
        DisplayName = displayName;
        Url = url;
        Icon = icon;
        Order = order;
        Target = target;
    }

    public string Name { get; }
    public string DisplayName { get; set; }
    public string? Url { get; set; }
    public string? Icon { get; set; }
    public int Order { get; set; }
    public string? Target { get; set; }
    public List<ApplicationMenuItem> Items { get; } = new();
    public bool RequiresAuthentication { get; private set; }
    public List<string> RequiredPermissions { get; } = new();

    public ApplicationMenuItem AddItem(ApplicationMenuItem item)
    {
        Items.Add(item);
        return this;
    }

    public ApplicationMenuItem SetSubItemOrder(string name, int order)
    {
        Items.Where(x => x.Name == name).ToList().ForEach(x => x.Order = order);
        return this;
    }

    public ApplicationMenuItem RequireAuthenticated()
    {
        RequiresAuthentication = true;
        return this;
    }

    public ApplicationMenuItem RequirePermissions(params string[] permissionNames)
    {
        RequiredPermissions.AddRange(permissionNames);
        return this;
    }
}

public class ApplicationMenu
{
    public const string AdministrationName = "Administration";

    public ApplicationMenu(string name)
    {
        Name = name;
    }

    public string Name { get; }
    public List<ApplicationMenuItem> Items { get; } = new();

    public ApplicationMenu AddItem(ApplicationMenuItem item)
    {
        Items.Add(item);
        return this;
    }

    public ApplicationMenuItem GetAdministration()
    {
        // Creates the group the first time it is asked for, with order 100000, so it sorts after
        // items left at the default 1000. ABP's GetAdministration instead looks up the item that
        // its default menu contributor adds, and throws when that item is missing.
        return Items.FirstOrDefault(x => x.Name == AdministrationName)
               ?? AddItem(new ApplicationMenuItem(AdministrationName, "Administration", order: 100000)).Items[^1];
    }
}

public class MenuConfigurationContext
{
    public MenuConfigurationContext(ApplicationMenu menu, IServiceProvider serviceProvider)
    {
        Menu = menu;
        ServiceProvider = serviceProvider;
    }

    public ApplicationMenu Menu { get; }
    public IServiceProvider ServiceProvider { get; }

    public IStringLocalizer GetLocalizer<T>() => ServiceProvider.GetRequiredService<IStringLocalizerFactory>().Create(typeof(T));

    public HttpContext GetHttpContext() => ServiceProvider.GetRequiredService<IHttpContextAccessor>().HttpContext!;
}

public interface IMenuManager
{
    Task<ApplicationMenu> GetAsync(string name);
}

public class MenuManager : IMenuManager, ITransientDependency
{
    private readonly AbpNavigationOptions _options;
    private readonly IServiceProvider _serviceProvider;
    private readonly ICurrentUser _currentUser;
    private readonly IAuthorizationService _authorizationService;

    public MenuManager(IOptions<AbpNavigationOptions> options, IServiceProvider serviceProvider, ICurrentUser currentUser, IAuthorizationService authorizationService)
    {
        _options = options.Value;
        _serviceProvider = serviceProvider;
        _currentUser = currentUser;
        _authorizationService = authorizationService;
    }

    public async Task<ApplicationMenu> GetAsync(string name)
    {
        var menu = new ApplicationMenu(name);
        var context = new MenuConfigurationContext(menu, _serviceProvider);
        foreach (var contributor in _options.MenuContributors)
        {
            await contributor.ConfigureMenuAsync(context);
        }

        await FilterAsync(menu.Items);
        return menu;
    }

    private async Task FilterAsync(List<ApplicationMenuItem> items)
    {
        foreach (var item in items.ToList())
        {
            await FilterAsync(item.Items);
            var visible = !(item.RequiresAuthentication && !_currentUser.IsAuthenticated)
                          && (item.Url != null || item.Items.Count > 0);
            foreach (var permission in item.RequiredPermissions)
            {
                visible = visible && await _authorizationService.IsGrantedAsync(permission);
            }

            if (!visible)
            {
                items.Remove(item);
            }
        }

        var sorted = items.OrderBy(x => x.Order).ToList();
        items.Clear();
        items.AddRange(sorted);
    }
}
