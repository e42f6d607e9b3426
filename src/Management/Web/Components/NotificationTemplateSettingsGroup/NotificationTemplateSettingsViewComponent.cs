/*
 * Renders the notification template settings group. On each invocation it requests all
 * notification templates from the template application service, already grouped by that service,
 * wraps the grouped list in a view model and renders a Razor view at a fixed path.
 */
using System.Threading.Tasks;
using Volo.Abp.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc;
using Melteria.Management.NotificationTemplateManagement;

namespace Melteria.Management.Web.Components.NotificationTemplateSettingsGroup;

public class NotificationTemplateSettingsViewComponent : AbpViewComponent
{
    private readonly INotificationTemplateAppService _appService;

    public NotificationTemplateSettingsViewComponent(INotificationTemplateAppService appService)
    {
        _appService = appService;
    }

    public virtual async Task<IViewComponentResult> InvokeAsync()
    {
        // Grouping happens in the service; the component passes the list through unchanged.
        var templates = await _appService.GetAllTemplatesGroupedAsync();

        var vm = new NotificationTemplateViewModel
        {
            Templates = templates
        };

        return View("~/Components/NotificationTemplateSettingsGroup/Default.cshtml", vm);
    }
}

/// <summary>
/// Templates stays null until InvokeAsync assigns the grouped list.
/// </summary>
public class NotificationTemplateViewModel
{
    public System.Collections.Generic.List<Melteria.Management.NotificationTemplateManagement.Dtos.NotificationTemplateGroupedDto> Templates { get; set; } = null!;
}
