/*
 * Renders the notification configuration settings group. Each invocation loads every notification
 * definition together with its configuration, then the master enabled flag, and passes both to a
 * Razor view at a fixed path in one view model.
 */
using System.Threading.Tasks;
using Volo.Abp.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc;
using Melteria.Management.NotificationConfiguration;

namespace Melteria.Management.Web.Components.NotificationConfigurationSettingsGroup;

public class NotificationConfigurationSettingsViewComponent : AbpViewComponent
{
    private readonly INotificationConfigurationAppService _appService;

    public NotificationConfigurationSettingsViewComponent(INotificationConfigurationAppService appService)
    {
        _appService = appService;
    }

    public virtual async Task<IViewComponentResult> InvokeAsync()
    {
        // The two service calls are awaited one after the other, so the view waits on both reads.
        var configurations = await _appService.GetAllWithConfigurationsAsync();
        var masterEnabled = await _appService.GetMasterEnabledAsync();

        var vm = new NotificationConfigurationViewModel
        {
            Configurations = configurations,
            MasterEnabled = masterEnabled
        };

        return View("~/Components/NotificationConfigurationSettingsGroup/Default.cshtml", vm);
    }
}

/// <summary>
/// Configurations starts as null behind the null-forgiving initializer; InvokeAsync replaces it
/// with the service's list.
/// </summary>
public class NotificationConfigurationViewModel
{
    public System.Collections.Generic.List<Melteria.Management.NotificationConfiguration.Dtos.NotificationDefinitionWithConfigDto> Configurations { get; set; } = null!;
    /// <summary>
    /// Carries the global switch beside the per-definition settings, so the view can show both.
    /// </summary>
    public bool MasterEnabled { get; set; }
}
