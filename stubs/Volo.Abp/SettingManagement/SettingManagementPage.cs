// Stand-in for the settings page of Volo.Abp.SettingManagement.Web, which no registry serves here:
// /SettingManagement runs each contributor, keeps the groups whose CheckPermissionsAsync allows,
// and renders each group's view component under its display name.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.AspNetCore.Mvc.UI.RazorPages;

namespace Volo.Abp.SettingManagement.Web.Pages.SettingManagement;

public interface ISettingPageContributor
{
    Task<bool> CheckPermissionsAsync(SettingPageCreationContext context);
    Task ConfigureAsync(SettingPageCreationContext context);
}

public class SettingPageCreationContext
{
    public SettingPageCreationContext(IServiceProvider serviceProvider)
    {
        ServiceProvider = serviceProvider;
    }

    public IServiceProvider ServiceProvider { get; }
    public List<SettingPageGroup> Groups { get; } = new();
}

/// <summary>
/// ABP's group also carries a parameter for its view component and an order. This one holds only an
/// id, a name and a component type, so groups keep the order in which contributors add them.
/// </summary>
public class SettingPageGroup
{
    public SettingPageGroup(string id, string displayName, Type componentType)
    {
        Id = id;
        DisplayName = displayName;
        ComponentType = componentType;
    }

    public string Id { get; }
    public string DisplayName { get; }
    public Type ComponentType { get; }
}

public class SettingManagementPageOptions
{
    public List<ISettingPageContributor> Contributors { get; } = new();
}

[Authorize]
public class SettingManagementPageModel : AbpPageModel
{
    public List<SettingPageGroup> Groups { get; private set; } = new();

    public async Task OnGetAsync()
    {
        var context = new SettingPageCreationContext(HttpContext.RequestServices);
        foreach (var contributor in HttpContext.RequestServices.GetRequiredService<IOptions<SettingManagementPageOptions>>().Value.Contributors)
        {
            if (await contributor.CheckPermissionsAsync(context))
            {
                await contributor.ConfigureAsync(context);
            }
        }

        Groups = context.Groups;
    }
}
