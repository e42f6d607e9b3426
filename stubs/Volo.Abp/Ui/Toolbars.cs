// Stand-in for the toolbars of Volo.Abp.AspNetCore.Mvc.UI.Theme.Shared, which no registry serves
// here: a toolbar is built per request by running the contributors in order.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Options;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.AspNetCore.Mvc.UI.Theme.Shared.Toolbars;

public static class StandardToolbars
{
    public const string Main = "Main";
}

public interface IToolbarContributor
{
    Task ConfigureToolbarAsync(IToolbarConfigurationContext context);
}

public interface IToolbarConfigurationContext
{
    Toolbar Toolbar { get; }
    IServiceProvider ServiceProvider { get; }
}

public class ToolbarConfigurationContext : IToolbarConfigurationContext
{
    public ToolbarConfigurationContext(Toolbar toolbar, IServiceProvider serviceProvider)
    {
        Toolbar = toolbar;
        ServiceProvider = serviceProvider;
    }

    public Toolbar Toolbar { get; }
    public IServiceProvider ServiceProvider { get; }
}

public class Toolbar
{
    public Toolbar(string name)
    {
        Name = name;
    }

    public string Name { get; }
    public List<ToolbarItem> Items { get; } = new();
}

public class ToolbarItem
{
    /// <summary>
    /// ABP's toolbar items also carry an order and a required permission, and items whose
    /// permission the user lacks are dropped. Here every item a contributor adds stays, in the
    /// order it was added.
    /// </summary>
    public ToolbarItem(Type componentType)
    {
        ComponentType = componentType;
    }

    public Type ComponentType { get; }
}

public class AbpToolbarOptions
{
    public List<IToolbarContributor> Contributors { get; } = new();
}

public interface IToolbarManager
{
    Task<Toolbar> GetAsync(string name);
}

public class ToolbarManager : IToolbarManager, ITransientDependency
{
    private readonly AbpToolbarOptions _options;
    private readonly IServiceProvider _serviceProvider;

    public ToolbarManager(IOptions<AbpToolbarOptions> options, IServiceProvider serviceProvider)
    {
        _options = options.Value;
        _serviceProvider = serviceProvider;
    }

    public async Task<Toolbar> GetAsync(string name)
    {
        var toolbar = new Toolbar(name);
        var context = new ToolbarConfigurationContext(toolbar, _serviceProvider);
        foreach (var contributor in _options.Contributors)
        {
            await contributor.ConfigureToolbarAsync(context);
        }

        return toolbar;
    }
}
