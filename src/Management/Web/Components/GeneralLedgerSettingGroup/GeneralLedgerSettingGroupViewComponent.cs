/*
 * Renders the general ledger settings group. On each invocation it fetches the general ledger
 * settings from the settings application service, puts them into a view model and passes that
 * model to a Razor view at a fixed path.
 */
using System.Threading.Tasks;
using Melteria.Management.Settings;
using Volo.Abp.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Melteria.Management.Web.Components.GeneralLedgerSettingGroup;

public class GeneralLedgerSettingGroupViewComponent : AbpViewComponent
{
    private readonly ISettingsAppService SettingAppService;
    
    public GeneralLedgerSettingGroupViewComponent(ISettingsAppService settingAppService)
    {
        SettingAppService = settingAppService;
    }

    public virtual async Task<IViewComponentResult> InvokeAsync()
    {
        var settings = await SettingAppService.GetGeneralLedgerSettingsAsync();

        var vm = new UpdateGeneralLedgerSettingsViewModel{Settings = settings};

        // The explicit path pins the view to this component's folder.
        return View("~/Components/GeneralLedgerSettingGroup/Default.cshtml", vm);
    }
}

/// <summary>
/// Has no initializer, so Settings stays null until InvokeAsync assigns the fetched DTO.
/// </summary>
public class UpdateGeneralLedgerSettingsViewModel
{
    public GeneralLedgerSettingsDto Settings { get; set; }
}
