using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using AbpExt.License.Client.AspNetCore.Hardware;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Volo.Abp.DependencyInjection;

namespace Melteria.Management.Web.Wallet;

/// <summary>
/// Talks to the metering service's AI Credits handoff on behalf of the logged-in visitor, so the page can open the wallet already signed in. Best effort -- network,
/// timeout and JSON failures return nothing.
/// </summary>
public class WalletHandoffClient : ITransientDependency
{
    public const string HttpClientName = "Wallet";
    private readonly IHttpClientFactory _http;
    private readonly IOptions<WalletOptions> _options;
    private readonly MachineUuidResolver _uuid;
    private readonly ILogger<WalletHandoffClient> _logger;

    public WalletHandoffClient(IHttpClientFactory http, IOptions<WalletOptions> options, MachineUuidResolver uuid, ILogger<WalletHandoffClient> logger)
    {
        _http = http;
        _options = options;
        _uuid = uuid;
        _logger = logger;
    }

    /// <summary>
    /// Returns the wallet URL the visitor should land on, or nothing when the wallet can't be reached or doesn't answer with a URL.
    /// </summary>
    public async Task<string?> HandoffAsync(Guid? tenantId, Guid userId, string userName, bool canDistribute, CancellationToken cancellationToken)
    {
        // Options are read on each call, so configuration changes take effect on the next handoff.
        var options = _options.Value;
        try
        {
            using var client = _http.CreateClient(HttpClientName);
            client.BaseAddress = new Uri(options.BaseUrl.EnsureEndsWith('/'));
            using var request = new HttpRequestMessage(HttpMethod.Post, "api/wallet/metering/handoff")
            {
                Content = JsonContent.Create(new { TenantId = tenantId, UserId = userId.ToString(), UserName = userName, CanDistribute = canDistribute })
            };
            request.Headers.TryAddWithoutValidation("X-Metering-Key", options.ClientKey);
            // The request identifies both the client key and this machine's UUID.
            request.Headers.TryAddWithoutValidation("X-Metering-UUId", _uuid.Resolve());

            using var response = await client.SendAsync(request, cancellationToken);
            // The body is parsed before the status is checked, so an error body that isn't JSON
            // ends in the JsonException catch rather than the warning below.
            var body = await response.Content.ReadFromJsonAsync<JsonElement>(cancellationToken);
            // Only a success status whose body has value.url counts; any other answer is logged
            // and gives null.
            if (response.IsSuccessStatusCode && body.TryGetProperty("value", out var value) && value.TryGetProperty("url", out var url))
            {
                // If url is JSON null, GetString returns null and the caller reports the wallet as
                // unavailable.
                return url.GetString();
            }

            _logger.LogWarning("Wallet handoff for {User} answered {Status}: {Body}", userId, (int)response.StatusCode, body);
        }
        catch (Exception ex) when (ex is HttpRequestException or TaskCanceledException or JsonException)
        {
            _logger.LogWarning(ex, "Wallet handoff for {User} failed", userId);
        }

        return null;
    }
}
