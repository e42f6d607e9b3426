/*
 * Contract that fetches one localized text as a FluentResults result holding either the text or a
 * failure.
 */
using System.Threading.Tasks;
using FluentResults;
using Melteria.Management.Args.LocalizationText;

namespace Melteria.Management.LocalizationText;

public interface ILocalizationTextAppService
{
    Task<Result<LocalizationTextDto>> GetAsync(GetLocalizationTextDto input);
}
