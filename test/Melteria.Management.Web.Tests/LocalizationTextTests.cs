/*
 * Tests for the localization text pages. The edit modal shows the text of a key and the scope it
 * belongs to: Global for the host admin, Tenant for the tenant admin. A key or culture with no
 * text ends in a 403 page carrying a message. Staff are refused both the list page and the modal.
 */
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace Melteria.Management.Web.Tests;

public class LocalizationTextTests : IClassFixture<WebApplicationFactory<Program>>
{
    private readonly WebApplicationFactory<Program> _factory;

    public LocalizationTextTests(WebApplicationFactory<Program> factory)
    {
        _factory = factory;
    }

    [Fact]
    public async Task The_edit_modal_shows_the_text_in_the_users_scope()
    {
        var host = await (await _factory.CreateClientAsync("admin")).GetStringAsync("/LocalizationText/EditModal/EditModal?ResourceName=Account&CultureName=en&Key=MyAccount");
        var tenant = await (await _factory.CreateClientAsync("acme-admin")).GetStringAsync("/LocalizationText/EditModal/EditModal?ResourceName=Management&CultureName=en&Key=Menu:Home");

        // The host admin reads the Account resource and sees the Global scope.
        Assert.Contains("<dd id=\"scope\">Global</dd>", host);
        Assert.Contains("<dd id=\"text\">My account</dd>", host);
        // The tenant admin reads the Management resource and sees the Tenant scope.
        Assert.Contains("<dd id=\"scope\">Tenant</dd>", tenant);
        Assert.Contains("<dd id=\"text\">Home</dd>", tenant);
    }

    [Theory]
    [InlineData("Management", "en", "NoSuchKey")]
    [InlineData("Management", "fr", "Menu:Home")]
    public async Task A_text_that_does_not_exist_ends_in_an_error_page_with_its_message(string resource, string culture, string key)
    {
        var response = await (await _factory.CreateClientAsync("admin")).GetAsync($"/LocalizationText/EditModal/EditModal?ResourceName={resource}&CultureName={culture}&Key={key}");

        // The test expects a missing text to answer 403, not 404.
        Assert.Equal(HttpStatusCode.Forbidden, response.StatusCode);
        // Razor's HTML encoder writes each apostrophe as &#x27;, so the expected message is
        // encoded the same way.
        Assert.Contains($"There is no text &#x27;{key}&#x27; in the resource &#x27;{resource}&#x27; for the culture &#x27;{culture}&#x27;.", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Both_pages_need_their_permission()
    {
        var staff = await _factory.CreateClientAsync("staff");

        // Both the list and the modal are refused, so neither page relies on the other for its
        // permission check.
        Assert.Equal(HttpStatusCode.Forbidden, (await staff.GetAsync("/LocalizationText")).StatusCode);
        Assert.Equal(HttpStatusCode.Forbidden, (await staff.GetAsync("/LocalizationText/EditModal/EditModal?ResourceName=Management&CultureName=en&Key=Menu:Home")).StatusCode);
    }
}
