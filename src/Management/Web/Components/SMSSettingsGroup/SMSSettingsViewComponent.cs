/*
 * Renders the SMS settings group. The component fetches the SMS settings, and the view model's
 * constructor builds a language drop-down from them, so the view receives both the settings and a
 * ready select list.
 */
using System.Threading.Tasks;
using Melteria.Management.Settings;
using Volo.Abp.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Melteria.Management.Web.Components.SMSSettingsGroup;

public class SMSSettingsViewComponent : AbpViewComponent
{
    private readonly ISettingsAppService SettingsAppService;
    
    public SMSSettingsViewComponent(ISettingsAppService settingsAppService)
    {
        SettingsAppService = settingsAppService;
    }

    public virtual async Task<IViewComponentResult> InvokeAsync()
    {
        var settings = await SettingsAppService.GetSMSSettingsAsync();

        var vm = new UpdateSettingsViewModel(settings);

        return View("~/Components/SMSSettingsGroup/Default.cshtml", vm);
    }
}

public class UpdateSettingsViewModel
{
    public SMSSettingsDto Settings { get; set; }
    public SelectList LanguageList { get; set; }

    /// <summary>
    /// Dereferences settings to read Language, so a null DTO throws a NullReferenceException here.
    /// </summary>
    public UpdateSettingsViewModel(SMSSettingsDto settings)
    {
        Settings = settings;
        // Offers two fixed options and preselects the one whose value equals Settings.Language.
        // For example, a Language of "ar" selects Arabic; a value matching neither option leaves
        // nothing preselected.
        LanguageList = new SelectList(new[]
        {
            new SelectListItem("English", "en"),
            new SelectListItem("Arabic", "ar")
        }, "Value", "Text", Settings.Language);
    }
}
