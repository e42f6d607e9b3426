/*
 * Renders the patient portal settings group. On each invocation it loads the patient portal
 * settings from the settings application service, places them in a view model and renders the
 * Razor view at the fixed path given below.
 */
using System.Threading.Tasks;
using Melteria.Management.Settings;
using Volo.Abp.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Melteria.Management.Web.Components.PatientPortalSettingsViewComponent;

public class PatientPortalSettingsViewComponent : AbpViewComponent
{
    private readonly ISettingsAppService SettingsAppService;
    
    public PatientPortalSettingsViewComponent(ISettingsAppService settingsAppService)
    {
        SettingsAppService = settingsAppService;
    }

    public virtual async Task<IViewComponentResult> InvokeAsync()
    {
        var settings = await SettingsAppService.GetPatientPortalSettingsAsync();

        var vm = new UpdateSettingsViewModel{Settings = settings};

        // This path names the PatientPortalSettingGroup folder, not the component's own folder
        // name.
        return View("~/Components/PatientPortalSettingGroup/Default.cshtml", vm);
    }
}

public class UpdateSettingsViewModel
{
    public PatientPortalSettingsDto Settings { get; set; }
}
