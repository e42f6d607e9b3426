/*
 * Renders the home page for several users and reads the menu item ids from their id="menu-…"
 * attributes in page order. This checks menu order, permission filtering, the sign-in server used
 * by the account links and the toolbar contents. A visitor who isn't signed in is checked on the
 * login page.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace Melteria.Management.Web.Tests;

public class LayoutTests : IClassFixture<WebApplicationFactory<Program>>
{
    private readonly WebApplicationFactory<Program> _factory;

    public LayoutTests(WebApplicationFactory<Program> factory)
    {
        _factory = factory;
    }

    [Fact]
    public async Task Menus_are_ordered_filtered_by_permission_and_link_to_the_users_sign_in_server()
    {
        var admin = await GetHomeAsync("admin");
        // Children are listed after their group because the regex reads ids in document order.
        // AbpIdentity through Management.LocalizationText sit inside Administration, which sorts
        // late through its order.
        Assert.Equal(
            new[] { "Management.Home", "Management.AiCredits", "Administration", "AbpIdentity", "AbpIdentity.Users", "SettingManagement", "Management.LocalizationText", "Account.Manage", "Account.Logout" },
            MenuItems(admin));
        Assert.Contains("<i class=\"ti ti-tool\"></i> Administration", admin);
        // The host admin's account link points at a relative /Account/Manage and opens in a new
        // tab.
        Assert.Contains("href=\"/Account/Manage?returnUrl=http://localhost\" target=\"_blank\"", admin);

        // The staff user lacks the permission for this item, so the menu filter drops it.
        Assert.DoesNotContain("Management.LocalizationText", MenuItems(await GetHomeAsync("staff")));
        // The tenant admin's account link goes to the tenant's own sign-in host, not to the
        // relative path.
        Assert.Contains("href=\"http://acme.localhost:5000/Account/Manage?returnUrl=http://localhost\"", await GetHomeAsync("acme-admin"));
    }

    [Fact]
    public async Task The_toolbar_has_the_bell_first_and_the_login_link_only_for_anonymous_visitors()
    {
        // Uses the login page because the home page redirects visitors who aren't signed in.
        var anonymous = await (await (await _factory.CreateClientAsync()).GetAsync("/Account/Login")).Content.ReadAsStringAsync();
        var admin = await GetHomeAsync("admin");

        // The bell must appear before the login link in the toolbar markup.
        Assert.True(anonymous.IndexOf("bellNotificationsDropdown") < anonymous.IndexOf("id=\"login-link\""));
        Assert.DoesNotContain("id=\"login-link\"", admin);
        Assert.Contains("bellNotificationsDropdown", admin);
        // Account items are hidden from visitors who aren't signed in.
        Assert.DoesNotContain(MenuItems(anonymous), x => x.StartsWith("Account."));
    }

    private async Task<string> GetHomeAsync(string userName)
    {
        return await (await (await _factory.CreateClientAsync(userName)).GetAsync("/")).Content.ReadAsStringAsync();
    }

    private static string[] MenuItems(string html)
    {
        // Captures the text after "menu-" up to the closing quote; id="menu-Account.Logout" gives
        // "Account.Logout".
        return Regex.Matches(html, "id=\"menu-([^\"]+)\"").Select(x => x.Groups[1].Value).ToArray();
    }
}
