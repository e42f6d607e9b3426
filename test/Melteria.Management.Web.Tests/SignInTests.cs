/*
 * Covers signing in and access. The admin's home page renders in the layout with every bundled
 * file referenced and served. Signing in by name honours the return URL, and signing out makes the
 * home page redirect again. The access filter refuses users without CanAccessManagement with a
 * plain message. The form-based test keeps its cookies on one client, so each step sees the state
 * left by the one before.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace Melteria.Management.Web.Tests;

public class SignInTests : IClassFixture<WebApplicationFactory<Program>>
{
    private readonly WebApplicationFactory<Program> _factory;

    public SignInTests(WebApplicationFactory<Program> factory)
    {
        _factory = factory;
    }

    [Fact]
    public async Task Admin_gets_the_home_page_inside_the_layout_with_every_bundle_file()
    {
        var client = await _factory.CreateClientAsync("admin");

        var response = await client.GetAsync("/");
        var html = await response.Content.ReadAsStringAsync();

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Contains("Welcome to Melteria Unified Platform", html);
        Assert.Contains("id=\"main-menu\"", html);
        // The test host is expected to show the licence warning, so licence validation fails
        // there.
        Assert.Contains("The licence could not be validated.", html);
        foreach (var file in new[] { "/global-styles.css", "/libs/datatables.net/css/buttons.bootstrap5.min.css", "/libs/jquery/jquery.js", "/libs/datatables.net/js/buttons.colVis.min.js", "/libs/signalr/browser/signalr.js", "/Pages/shared/Components/Notifications/Default.js" })
        {
            // Each file must be referenced in quotes in the page and must also be served with 200.
            Assert.Contains($"\"{file}\"", html);
            Assert.Equal(HttpStatusCode.OK, (await client.GetAsync(file)).StatusCode);
        }
    }

    [Fact]
    public async Task A_user_signs_in_by_name_and_out_again()
    {
        // Redirects are not followed, so the 302 and its Location can be checked. The client still
        // keeps cookies, so the sign-in carries over to later requests.
        var client = _factory.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });

        // An unknown name leaves the visitor on the login page with a message, and the home page
        // still redirects.
        var unknown = await client.PostAsync("/Account/Login", Form("nobody", "/"));
        Assert.Contains("There is no user named", await unknown.Content.ReadAsStringAsync());
        Assert.Equal(HttpStatusCode.Redirect, (await client.GetAsync("/")).StatusCode);

        var signIn = await client.PostAsync("/Account/Login", Form("admin", "/LocalizationText"));
        // A successful sign-in redirects to the posted returnUrl.
        Assert.Equal("/LocalizationText", signIn.Headers.Location!.OriginalString);
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/")).StatusCode);

        await client.GetAsync("/Account/Logout");
        // StartsWith because the login redirect adds a ReturnUrl query.
        Assert.StartsWith("/Account/Login", (await client.GetAsync("/")).Headers.Location!.PathAndQuery);
    }

    [Fact]
    public async Task Only_users_with_CanAccessManagement_pass_the_access_filter()
    {
        // Guest is signed in but lacks CanAccessManagement, so the filter answers 403 with plain
        // text and not a page.
        var guest = await (await _factory.CreateClientAsync("guest")).GetAsync("/");
        Assert.Equal(HttpStatusCode.Forbidden, guest.StatusCode);
        Assert.Equal("Access Denied: You do not have permission to access the Management application.", await guest.Content.ReadAsStringAsync());

        Assert.Equal(HttpStatusCode.OK, (await (await _factory.CreateClientAsync("staff")).GetAsync("/")).StatusCode);

        var anonymous = await (await _factory.CreateClientAsync()).GetAsync("/SettingManagement");
        // The stub page carries [Authorize], so a visitor who isn't signed in is sent to login
        // with the path URL-encoded: "/SettingManagement" becomes "%2FSettingManagement".
        Assert.Equal("/Account/Login?ReturnUrl=%2FSettingManagement", anonymous.Headers.Location!.PathAndQuery);
    }

    private static FormUrlEncodedContent Form(string userName, string returnUrl)
    {
        // The field names userName and returnUrl must match what the login page binds.
        return new FormUrlEncodedContent(new Dictionary<string, string> { ["userName"] = userName, ["returnUrl"] = returnUrl });
    }
}
