/*
 * Renders the WhatsApp settings group. Each invocation loads the WhatsApp settings through the
 * settings application service, hands them to the view model's constructor and renders a Razor
 * view at a fixed path.
 */
using System.Threading.Tasks;
using Melteria.Management.Settings;
using Volo.Abp.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Melteria.Management.Web.Components.WhatsappSettingsGroup;

public class WhatsappSettingsViewComponent : AbpViewComponent
{
    private readonly ISettingsAppService SettingsAppService;
    
    public WhatsappSettingsViewComponent(ISettingsAppService settingsAppService)
    {
        SettingsAppService = settingsAppService;
    }

    public virtual async Task<IViewComponentResult> InvokeAsync()
    {
        var settings = await SettingsAppService.GetWhatsappSettingsAsync();

        var vm = new UpdateSettingsViewModel(settings);

        return View("~/Components/WhatsappSettingsGroup/Default.cshtml", vm);
    }
}

/// <summary>
/// Unlike the SMS model, this constructor only stores the DTO and builds no extra view data.
/// </summary>
public class UpdateSettingsViewModel
{
    public WhatsappSettingsDto Settings { get; set; }

    public UpdateSettingsViewModel(WhatsappSettingsDto settings)
    {
        Settings = settings;
    }
}
