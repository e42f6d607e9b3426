/*
 * Fetches one localized text for an exact resource, culture and key, and reports a missing text as
 * a failed Result instead of throwing. The work is synchronous and wrapped in completed tasks.
 */
using System.Linq;
using System.Threading.Tasks;
using FluentResults;
using Melteria.Management.Args.LocalizationText;
using Microsoft.Extensions.Localization;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Localization;

namespace Melteria.Management.LocalizationText;

/// <summary>
/// Looks a text up in the JSON texts of one resource and one culture, without falling back to
/// another culture.
/// </summary>
public class LocalizationTextAppService : ILocalizationTextAppService, ITransientDependency
{
    private readonly IStringLocalizerFactory _localizerFactory;

    public LocalizationTextAppService(IStringLocalizerFactory localizerFactory)
    {
        _localizerFactory = localizerFactory;
    }

    public Task<Result<LocalizationTextDto>> GetAsync(GetLocalizationTextDto input)
    {
        LocalizedString? text = null;
        // A blank or unrecognised culture code skips the lookup, so text stays null and the
        // failure below is returned.
        if (CultureHelper.IsValidCultureCode(input.CultureName))
        {
            // The localizer reads the current UI culture, so the lookup has to run inside this
            // scope; disposing the scope restores the previous cultures.
            using (CultureHelper.Use(input.CultureName))
            {
                // With includeParentCultures set to false, the JSON localizer shown reads only the
                // exact culture's file, so for "de-DE" a key that exists only in de.json is not
                // found. The key match is ordinal and case-sensitive.
                text = _localizerFactory.Create(input.ResourceName, string.Empty)
                    .GetAllStrings(includeParentCultures: false)
                    .FirstOrDefault(x => x.Name == input.Key);
            }
        }

        if (text == null)
        {
            return Task.FromResult(Result.Fail<LocalizationTextDto>(
                $"There is no text '{input.Key}' in the resource '{input.ResourceName}' for the culture '{input.CultureName}'."));
        }

        return Task.FromResult(Result.Ok(new LocalizationTextDto
        {
            ResourceName = input.ResourceName,
            CultureName = input.CultureName,
            Key = input.Key,
            Value = text.Value
        }));
    }
}
