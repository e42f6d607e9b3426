/*
 * Contract for listing every notification template, grouped so that each notification name appears
 * once with all its templates.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melteria.Management.NotificationTemplateManagement.Dtos;

namespace Melteria.Management.NotificationTemplateManagement;

public interface INotificationTemplateAppService
{
    Task<List<NotificationTemplateGroupedDto>> GetAllTemplatesGroupedAsync();
}
