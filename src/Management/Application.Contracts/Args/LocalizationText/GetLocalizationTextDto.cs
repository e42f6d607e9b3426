/*
 * Input naming the resource, culture and key of one localized text to fetch.
 */
namespace Melteria.Management.Args.LocalizationText;

public class GetLocalizationTextDto
{
    public string ResourceName { get; set; } = default!;
    public string CultureName { get; set; } = default!;
    public string Key { get; set; } = default!;
}
