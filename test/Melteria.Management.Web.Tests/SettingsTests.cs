/*
 * Checks the /SettingManagement page and the notification application services. The page must list
 * the group headers the user is granted, in order, and show the selected language and a branding
 * value. The second test calls the services directly from the root provider, outside any request.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Melteria.Management.NotificationConfiguration;
using Melteria.Management.NotificationTemplateManagement;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Melteria.Management.Web.Tests;

public class SettingsTests : IClassFixture<WebApplicationFactory<Program>>
{
    private readonly WebApplicationFactory<Program> _factory;

    public SettingsTests(WebApplicationFactory<Program> factory)
    {
        _factory = factory;
    }

    [Fact]
    public async Task The_settings_page_shows_the_groups_the_user_is_granted_in_order()
    {
        var admin = await GetSettingsPageAsync("admin");
        // The stub page keeps groups in the order that contributors add them, so this list also
        // fixes the order of the contributors.
        Assert.Equal(
            new[] { "Pacs Setting", "Patient Portal Setting", "SMS Setting", "Whatsapp Setting", "Masterdata Setting", "Management Setting", "Ris Setting", "General Ledger Setting", "AI Settings", "OpenID Branding", "Notification Configuration Setting", "Notification Template Management" },
            Groups(admin));
        Assert.Contains("<option selected=\"selected\" value=\"ar\">Arabic</option>", admin);
        Assert.Contains("<dd>MELTERIA</dd>", admin);

        // Staff pass CheckPermissionsAsync only for the first two contributors.
        Assert.Equal(new[] { "Pacs Setting", "Patient Portal Setting" }, Groups(await GetSettingsPageAsync("staff")));
    }

    [Fact]
    public async Task Notification_services_join_definitions_to_configurations_and_group_templates()
    {
        // Resolved from the root provider without an HTTP request, so the services must not depend
        // on a signed-in user.
        var definitions = await _factory.Services.GetRequiredService<INotificationConfigurationAppService>().GetAllWithConfigurationsAsync();
        var templates = await _factory.Services.GetRequiredService<INotificationTemplateAppService>().GetAllTemplatesGroupedAsync();

        // The first definition is configured but disabled, the second is not configured but
        // enabled.
        Assert.Equal(new[] { (true, false), (false, true) }, definitions.Select(x => (x.IsConfigured, x.IsEnabled)));
        Assert.True(await _factory.Services.GetRequiredService<INotificationConfigurationAppService>().GetMasterEnabledAsync());
        // Each group becomes name:cultures, for example "Appointment.Created:en,ar", so both the
        // grouping and the culture order are checked.
        Assert.Equal(new[] { "Appointment.Created:en,ar", "Report.Ready:en" },
            templates.Select(x => x.NotificationName + ":" + string.Join(",", x.Templates.Select(t => t.CultureName))));
    }

    private async Task<string> GetSettingsPageAsync(string userName)
    {
        return await (await (await _factory.CreateClientAsync(userName)).GetAsync("/SettingManagement")).Content.ReadAsStringAsync();
    }

    private static string[] Groups(string html)
    {
        // Captures each card header's text; <h2 class="card-header h5">SMS Setting</h2> gives "SMS
        // Setting".
        return Regex.Matches(html, "<h2 class=\"card-header h5\">([^<]+)</h2>").Select(x => x.Groups[1].Value).ToArray();
    }
}
