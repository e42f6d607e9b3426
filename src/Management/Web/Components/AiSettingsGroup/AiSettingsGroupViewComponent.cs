/*
 * Renders the AI settings group. Each invocation reads the current AI settings from the settings
 * application service, wraps them in a view model and renders a Razor view at a fixed path.
 */
using System.Threading.Tasks;
using Melteria.Management.Settings;
using Volo.Abp.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Melteria.Management.Web.Components.AiSettingsGroup;

public class AiSettingsGroupViewComponent : AbpViewComponent
{
    private readonly ISettingsAppService SettingAppService;

    public AiSettingsGroupViewComponent(ISettingsAppService settingAppService)
    {
        SettingAppService = settingAppService;
    }

    public virtual async Task<IViewComponentResult> InvokeAsync()
    {
        var settings = await SettingAppService.GetAiSettingsAsync();

        var vm = new AiSettingsViewModel { Settings = settings };

        // The app-relative path is used as given and does not depend on the component's
        // conventional view lookup.
        return View("~/Components/AiSettingsGroup/Default.cshtml", vm);
    }
}

/// <summary>
/// Settings starts as null behind the null-forgiving initializer; InvokeAsync sets it before the
/// view sees it.
/// </summary>
public class AiSettingsViewModel
{
    public AiSettingsDto Settings { get; set; } = null!;
}
