/*
 * Tests for the /AiCredits page as an "admin" user. With no Wallet settings the page answers a
 * fixed message. With settings and a fake primary handler on the named "Wallet" HttpClient, the
 * page posts a handoff to the metering service and redirects to the link in the answer. A 401 from
 * that service becomes a 503 with a fixed message. WithMetering derives a separate host for each
 * call, so the shared factory never sees wallet settings.
 */
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Melteria.Management.Web.Tests;

/// <summary>
/// xUnit gives every test in this class the same factory instance, and so the same host, which is
/// why settings are changed only on derived factories.
/// </summary>
public class AiCreditsTests : IClassFixture<WebApplicationFactory<Program>>
{
    private readonly WebApplicationFactory<Program> _factory;

    public AiCreditsTests(WebApplicationFactory<Program> factory)
    {
        _factory = factory;
    }

    [Fact]
    public async Task Without_a_wallet_configured_it_says_so()
    {
        // Uses the shared factory, which this class never gives Wallet settings, so the page takes
        // its "not configured" branch.
        var response = await (await _factory.CreateClientAsync("admin")).GetAsync("/AiCredits");

        Assert.Equal("AI Credits is not configured for this portal.", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task The_user_is_handed_to_the_wallet_link_that_the_metering_service_answers()
    {
        // The fake answers 200 with a JSON object whose value.url is the wallet link. The test
        // then expects the redirect Location to be exactly that string.
        var metering = new MeteringHandler(HttpStatusCode.OK, "{\"value\":{\"url\":\"http://wallet.test/w/1\"}}");

        var response = await (await WithMetering(metering).CreateClientAsync("admin")).GetAsync("/AiCredits");

        Assert.Equal("http://wallet.test/w/1", response.Headers.Location!.OriginalString);
        Assert.Equal("http://metering.test/api/wallet/metering/handoff", metering.Request!.RequestUri!.ToString());
        // GetValues throws when the header is absent, so a missing key header fails the test as
        // well as a wrong value.
        Assert.Equal("client-key", string.Join(",", metering.Request.Headers.GetValues("X-Metering-Key")));
        // Only presence is checked, because this header's value changes from request to request.
        Assert.NotEmpty(string.Join(",", metering.Request.Headers.GetValues("X-Metering-UUId")));
        // Matches a raw substring, so the three properties must appear in this order and with this
        // JSON spelling, and "admin" must be allowed to distribute.
        Assert.Contains($"\"userId\":\"{TestClients.AdminId}\",\"userName\":\"admin\",\"canDistribute\":true", metering.Body);
    }

    [Fact]
    public async Task A_refused_handoff_answers_503()
    {
        // An empty 401 answer stands for the metering service refusing the handoff.
        var response = await (await WithMetering(new MeteringHandler(HttpStatusCode.Unauthorized, "")).CreateClientAsync("admin")).GetAsync("/AiCredits");

        Assert.Equal(HttpStatusCode.ServiceUnavailable, response.StatusCode);
        Assert.Equal("AI Credits is unavailable right now. Please try again later.", await response.Content.ReadAsStringAsync());
    }

    private WebApplicationFactory<Program> WithMetering(MeteringHandler handler)
    {
        // WithWebHostBuilder returns a new factory with its own host and leaves _factory
        // unchanged.
        return _factory.WithWebHostBuilder(builder =>
        {
            builder.UseSetting("Wallet:BaseUrl", "http://metering.test");
            builder.UseSetting("Wallet:ClientKey", "client-key");
            // ConfigureTestServices runs after the application's own registrations, so this
            // handler becomes the primary handler of the "Wallet" client and no request leaves the
            // process.
            builder.ConfigureTestServices(services => services.AddHttpClient("Wallet").ConfigurePrimaryHttpMessageHandler(() => handler));
        });
    }

    /// <summary>
    /// Keeps only the last request it sees, which is enough because each test makes one handoff.
    /// </summary>
    private class MeteringHandler : HttpMessageHandler
    {
        private readonly HttpStatusCode _status;
        private readonly string _answer;

        public MeteringHandler(HttpStatusCode status, string answer)
        {
            _status = status;
            _answer = answer;
        }

        public HttpRequestMessage? Request { get; private set; }
        public string? Body { get; private set; }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            Request = request;
            // Reads the body while the request is being sent, so the assertions can inspect the
            // JSON after the page has finished.
            Body = await request.Content!.ReadAsStringAsync(cancellationToken);
            // Every call gets the same status and body, whatever it asks.
            return new HttpResponseMessage(_status) { Content = new StringContent(_answer) };
        }
    }
}
