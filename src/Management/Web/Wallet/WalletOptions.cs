namespace Melteria.Management.Web.Wallet;

/// <summary>
/// How the management portal reaches the metering service, to open the AI Credits page.
/// </summary>
public class WalletOptions
{
    /// <summary>True when both the base URL and the client key are set.</summary>
    public bool Enabled => !string.IsNullOrWhiteSpace(BaseUrl) && !string.IsNullOrWhiteSpace(ClientKey);

    /// <summary>
    /// An empty or whitespace value turns the wallet off through Enabled.
    /// </summary>
    public string BaseUrl { get; set; } = string.Empty;

    public string ClientKey { get; set; } = string.Empty;
}
