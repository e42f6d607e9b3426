/*
 * Holds one notification template, keyed by notification name and an optional culture, and a group
 * that collects the templates under one name; the group's list starts empty, never null.
 */
using System.Collections.Generic;

namespace Melteria.Management.NotificationTemplateManagement.Dtos;

public class NotificationTemplateDto
{
    public string NotificationName { get; set; } = default!;
    public string? CultureName { get; set; }
    public string? Subject { get; set; }
    public string? Body { get; set; }
}

public class NotificationTemplateGroupedDto
{
    public string NotificationName { get; set; } = default!;
    public List<NotificationTemplateDto> Templates { get; set; } = new();
}
