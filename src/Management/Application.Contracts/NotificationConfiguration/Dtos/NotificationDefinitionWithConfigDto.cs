namespace Melteria.Management.NotificationConfiguration.Dtos;

/// <summary>
/// A notification definition joined to its configuration; IsConfigured is false where the
/// definition has none and IsEnabled shows the default.
/// </summary>
public class NotificationDefinitionWithConfigDto
{
    public string Name { get; set; } = default!;
    public string? DisplayName { get; set; }
    public bool IsConfigured { get; set; }
    public bool IsEnabled { get; set; } = true;
}
