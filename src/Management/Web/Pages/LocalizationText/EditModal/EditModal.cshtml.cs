/*
 * Serves the edit modal for one localization text under the update policy. The GET takes resource
 * name, culture name and key from the query, asks the localization text app service for that entry
 * and stores the returned DTO in LocalizationText. LocalizationText is also bound from posted form
 * data. A failed result ends the request with a UserFriendlyException carrying the first error's
 * message.
 */
using System.Threading.Tasks;
using Melteria.Management.Args.LocalizationText;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Localization;
using Melteria.Management.LocalizationText;
using Melteria.Management.Localization;

namespace Melteria.Management.Web.Pages.LocalizationText.EditModal;

[Authorize("Management.LocalizationText.Update")]
public class IndexModel : ManagementPageModel
{
    [BindProperty(SupportsGet = true)]
    public string ResourceName { get; set; } = default!;

    [BindProperty(SupportsGet = true)]
    public string CultureName { get; set; } = default!;

    [BindProperty(SupportsGet = true)]
    public string Key { get; set; } = default!;

    [BindProperty]
    public LocalizationTextDto LocalizationText { get; set; } = default!;
    /// <summary>
    /// Tenant whenever a tenant is current, Global on the host side.
    /// </summary>
    public LocalizationTextScope Scope
        => CurrentTenant.Id.HasValue ? LocalizationTextScope.Tenant : LocalizationTextScope.Global;

    private ILocalizationTextAppService _appService => LazyServiceProvider.LazyGetRequiredService<ILocalizationTextAppService>();

    public async Task OnGetAsync()
    {
        var ret = await _appService.GetAsync(new GetLocalizationTextDto
        {
            ResourceName = ResourceName,
            CultureName = CultureName,
            Key = Key
        });
        if (ret.IsFailed)
        {
            throw new Volo.Abp.UserFriendlyException(ret.Errors[0].Message);
        }
        LocalizationText = ret.Value!;
    }
}
