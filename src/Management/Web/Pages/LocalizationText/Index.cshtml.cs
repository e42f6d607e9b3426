/*
 * A policy-protected page whose GET does nothing. The view can read CurrentScope, which is Tenant
 * when a tenant is current and Global otherwise.
 */
using Melteria.Management.Args.LocalizationText;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Localization;
using Melteria.Management.LocalizationText;
using Melteria.Management.Localization;

namespace Melteria.Management.Web.Pages.LocalizationText;

[Authorize("Management.LocalizationText")]
public class IndexModel : ManagementPageModel
{
    public LocalizationTextScope CurrentScope
        => CurrentTenant.Id.HasValue ? LocalizationTextScope.Tenant : LocalizationTextScope.Global;

    public void OnGet()
    {
    }
}
