/*
 * Renders the management settings group. Each invocation loads the management settings from the
 * settings application service, wraps them in a view model and renders a Razor view at a fixed
 * path.
 */
using System.Threading.Tasks;
using Melteria.Management.Settings;
using Volo.Abp.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Melteria.Management.Web.Components.ManagementSettingGroup;

public class ManagementSettingGroupViewComponent : AbpViewComponent
{
    private readonly ISettingsAppService SettingAppService;
    
    public ManagementSettingGroupViewComponent(ISettingsAppService settingAppService)
    {
        SettingAppService = settingAppService;
    }

    public virtual async Task<IViewComponentResult> InvokeAsync()
    {
        var settings = await SettingAppService.GetManagementSettingsAsync();

        var vm = new UpdateSettingsViewModel{Settings = settings};

        return View("~/Components/ManagementSettingGroup/Default.cshtml", vm);
    }
}

/// <summary>
/// Several settings namespaces each declare a class with this name, so each component resolves to
/// the class in its own namespace.
/// </summary>
public class UpdateSettingsViewModel
{
    public ManagementSettingsDto Settings { get; set; }
}
