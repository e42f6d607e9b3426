/*
 * Fetches the users page as a client signed in as "admin" and checks that each role is rendered as
 * an option, that the page loads the management script rather than any users-extensions.js, and
 * that the served script submits the role select's form.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace Melteria.Management.Web.Tests;

/// <summary>
/// IClassFixture gives every test in this class one shared factory.
/// </summary>
public class UsersPageTests : IClassFixture<WebApplicationFactory<Program>>
{
    private readonly WebApplicationFactory<Program> _factory;

    public UsersPageTests(WebApplicationFactory<Program> factory)
    {
        _factory = factory;
    }

    [Fact]
    public async Task The_users_page_lists_the_roles_and_loads_the_management_script_instead_of_the_stock_one()
    {
        var client = await _factory.CreateClientAsync("admin");

        var html = await client.GetStringAsync("/Identity/Users");

        Assert.Contains("<option value=\"3a1b0000-0000-0000-0000-000000000001\">admin</option>", html);
        Assert.Contains("<option value=\"3a1b0000-0000-0000-0000-000000000002\">staff</option>", html);
        Assert.Contains("<script src=\"/Pages/Identity/Users/mgmt-extensions.js\"></script>", html);
        Assert.DoesNotContain("users-extensions.js", html);
        // The script is fetched with the same signed-in client and its cookie header.
        Assert.Contains("roleSelect.form.submit()", await client.GetStringAsync("/Pages/Identity/Users/mgmt-extensions.js"));
    }
}
