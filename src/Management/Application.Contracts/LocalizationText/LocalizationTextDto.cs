/*
 * Output of a text lookup: the resource, culture and key that were asked for, plus the value
 * found.
 */
namespace Melteria.Management.LocalizationText;

public class LocalizationTextDto
{
    public string ResourceName { get; set; } = default!;
    public string CultureName { get; set; } = default!;
    public string Key { get; set; } = default!;
    public string Value { get; set; } = default!;
}
