/*
 * Renders the OpenID branding settings group. Each invocation reads the branding settings through
 * the settings application service and builds the view model inline in the call that renders a
 * Razor view at a fixed path.
 */
using System.Threading.Tasks;
using Melteria.Management.Settings;
using Volo.Abp.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc;

namespace Melteria.Management.Web.Components.OpenIdBrandingSettingGroup;

public class OpenIdBrandingSettingGroupViewComponent : AbpViewComponent
{
    private readonly ISettingsAppService SettingAppService;

    public OpenIdBrandingSettingGroupViewComponent(ISettingsAppService settingAppService)
    {
        SettingAppService = settingAppService;
    }

    public virtual async Task<IViewComponentResult> InvokeAsync()
    {
        var settings = await SettingAppService.GetOpenIdBrandingSettingsAsync();

        return View("~/Components/OpenIdBrandingSettingGroup/Default.cshtml", new OpenIdBrandingSettingsViewModel { Settings = settings });
    }
}

public class OpenIdBrandingSettingsViewModel
{
    /// <summary>
    /// Settings starts as null behind the null-forgiving initializer and is set when the component
    /// builds the model.
    /// </summary>
    public OpenIdBrandingSettingsDto Settings { get; set; } = null!;
}
