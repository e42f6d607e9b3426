/*
 * Renders the master-data settings group. It reads the master-data settings through the settings
 * application service, places them in a view model and returns a Razor view at a fixed path.
 */
using System.Threading.Tasks;
using Melteria.Management.Settings;
using Volo.Abp.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Melteria.Management.Web.Components.MasterdataSettingGroup;

public class MasterdataSettingGroupViewComponent : AbpViewComponent
{
    private readonly ISettingsAppService SettingAppService;
    
    public MasterdataSettingGroupViewComponent(ISettingsAppService settingAppService)
    {
        SettingAppService = settingAppService;
    }

    public virtual async Task<IViewComponentResult> InvokeAsync()
    {
        var settings = await SettingAppService.GetMasterdataSettingsAsync();

        var vm = new UpdateSettingsViewModel{Settings = settings};

        return View("~/Components/MasterdataSettingGroup/Default.cshtml", vm);
    }
}

/// <summary>
/// Carries master-data settings only; it is a separate class from the same-named view models in
/// sibling namespaces.
/// </summary>
public class UpdateSettingsViewModel
{
    public MasterdataSettingsDto Settings { get; set; }
}
