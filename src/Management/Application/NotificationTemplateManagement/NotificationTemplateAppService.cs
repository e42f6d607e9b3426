/*
 * Reads every notification template from "Notifications:Templates" and groups the templates by
 * notification name. Each call rebinds the list from configuration, and a missing section gives an
 * empty list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melteria.Management.NotificationTemplateManagement.Dtos;
using Microsoft.Extensions.Configuration;
using Volo.Abp.DependencyInjection;

namespace Melteria.Management.NotificationTemplateManagement;

public class NotificationTemplateAppService : INotificationTemplateAppService, ITransientDependency
{
    private readonly IConfiguration _configuration;

    public NotificationTemplateAppService(IConfiguration configuration)
    {
        _configuration = configuration;
    }

    public Task<List<NotificationTemplateGroupedDto>> GetAllTemplatesGroupedAsync()
    {
        var templates = _configuration.GetSection("Notifications:Templates").Get<List<NotificationTemplateDto>>() ?? new();

        // GroupBy keeps groups in the order of their first appearance and keeps templates in list
        // order. For example, entries A/en, B/en, A/de give group A with en then de, followed by
        // group B. Names compare ordinally and case-sensitively, so "a" and "A" form separate
        // groups.
        return Task.FromResult(templates
            .GroupBy(x => x.NotificationName)
            .Select(x => new NotificationTemplateGroupedDto { NotificationName = x.Key, Templates = x.ToList() })
            .ToList());
    }
}
