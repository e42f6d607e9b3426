/*
 * Serves the notification definitions and the master switch straight from application
 * configuration. Nothing is cached, so every call reads the configuration afresh.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melteria.Management.NotificationConfiguration.Dtos;
using Microsoft.Extensions.Configuration;
using Volo.Abp.DependencyInjection;

namespace Melteria.Management.NotificationConfiguration;

public class NotificationConfigurationAppService : INotificationConfigurationAppService, ITransientDependency
{
    private readonly IConfiguration _configuration;

    public NotificationConfigurationAppService(IConfiguration configuration)
    {
        _configuration = configuration;
    }

    /// <summary>
    /// Joins each definition of "Notifications:Definitions" to its entry under
    /// "Notifications:Configurations"; a definition without one keeps the default.
    /// </summary>
    public Task<List<NotificationDefinitionWithConfigDto>> GetAllWithConfigurationsAsync()
    {
        // Get returns null when the section is absent or holds no values, so the caller gets an
        // empty list rather than null.
        var definitions = _configuration.GetSection("Notifications:Definitions").Get<List<NotificationDefinitionWithConfigDto>>() ?? new();
        foreach (var definition in definitions)
        {
            // The name is appended as one key segment, so a definition named "Appointment" reads
            // "Notifications:Configurations:Appointment"; keys compare without regard to case.
            var configuration = _configuration.GetSection("Notifications:Configurations:" + definition.Name);
            // Exists is true when the section has a value or any child key. The flag is set before
            // Bind runs, so a key named IsConfigured inside the section would overwrite it.
            definition.IsConfigured = configuration.Exists();
            // Bind writes only the properties whose keys appear in the section; every other
            // property keeps the value it got from the definition list.
            configuration.Bind(definition);
        }

        return Task.FromResult(definitions);
    }

    public Task<bool> GetMasterEnabledAsync()
    {
        // A missing key gives false, and a value that does not parse as a bool throws.
        return Task.FromResult(_configuration.GetValue<bool>("Notifications:MasterEnabled"));
    }
}
