/*
 * Renders the RIS settings group. Each invocation reads the RIS settings through the settings
 * application service, wraps them in a view model and renders a Razor view at a fixed path.
 */
using System.Threading.Tasks;
using Melteria.Management.Settings;
using Volo.Abp.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Melteria.Management.Web.Components.RisSettingGroup;

public class RisSettingGroupViewComponent : AbpViewComponent
{
    private readonly ISettingsAppService SettingAppService;
    
    public RisSettingGroupViewComponent(ISettingsAppService settingAppService)
    {
        SettingAppService = settingAppService;
    }

    public virtual async Task<IViewComponentResult> InvokeAsync()
    {
        var settings = await SettingAppService.GetRisSettingsAsync();

        var vm = new UpdateSettingsViewModel{Settings = settings};

        return View("~/Components/RisSettingGroup/Default.cshtml", vm);
    }
}

/// <summary>
/// Carries RIS settings only; it is distinct from the same-named classes in other component
/// namespaces.
/// </summary>
public class UpdateSettingsViewModel
{
    public RisSettingsDto Settings { get; set; }
}
