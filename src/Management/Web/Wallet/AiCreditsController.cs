using System;
using System.Threading;
using System.Threading.Tasks;
using Melteria.Management.Localization;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Users;

namespace Melteria.Management.Web.Wallet;

/// <summary>
/// The launcher between the AI Credits page and the wallet front-end. It signs the visitor in to the AI wallet from their platform identity and redirects there;
/// it answers 503 when the wallet can't be reached or has not been provisioned here yet.
/// </summary>
[Authorize]
[Route("AiCredits")]
public class AiCreditsController : AbpController
{
    /// <summary>
    /// A client that asks the metering service for a signed-in wallet URL.
    /// </summary>
    private readonly WalletHandoffClient _wallet;
    private readonly IOptions<WalletOptions> _options;

    public AiCreditsController(WalletHandoffClient wallet, IOptions<WalletOptions> options)
    {
        _wallet = wallet;
        _options = options;
        LocalizationResource = typeof(ManagementResource);
    }

    [HttpGet]
    public async Task<IActionResult> Index(CancellationToken cancellationToken)
    {
        // When the options are incomplete this returns a plain message and never calls the wallet.
        if (!_options.Value.Enabled)
        {
            return Content(L["AiCredits:NotConfigured"]);
        }

        // The distribute permission is passed along so the wallet can decide what this user may
        // do.
        var canDistribute = await AuthorizationService.IsGrantedAsync("Connector.Wallet.Distribute");
        var url = await _wallet.HandoffAsync(
            CurrentUser.TenantId,
            CurrentUser.GetId(),
            CurrentUser.UserName ?? CurrentUser.GetId().ToString(),
            canDistribute,
            cancellationToken);

        // A null URL covers every failure the client swallows, all shown as 503.
        return url is not null
            ? Redirect(url)
            : StatusCode(StatusCodes.Status503ServiceUnavailable, L["AiCredits:Unavailable"].Value);
    }
}
