/*
 * Renders the PACS settings group from the tenant settings. Each invocation fetches those settings
 * through the settings application service, wraps them in a view model and renders a Razor view at
 * a fixed path.
 */
using System.Threading.Tasks;
using Melteria.Management.Settings;
using Volo.Abp.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Melteria.Management.Web.Components.PacsSettingGroup;

public class PacsSettingGroupViewComponent : AbpViewComponent
{
    private readonly ISettingsAppService SettingAppService;
    
    public PacsSettingGroupViewComponent(ISettingsAppService settingAppService)
    {
        SettingAppService = settingAppService;
    }

    public virtual async Task<IViewComponentResult> InvokeAsync()
    {
        // The settings read here are the tenant settings, typed as TenantSettingsDto.
        var settings = await SettingAppService.GetTenantSettingsAsync();

        var vm = new UpdateSettingsViewModel{Settings = settings};

        return View("~/Components/PacsSettingGroup/Default.cshtml", vm);
    }
}

public class UpdateSettingsViewModel
{
    public TenantSettingsDto Settings { get; set; }
}
