/*
 * Contract for reading notification definitions merged with their per-notification configuration,
 * and for reading the master on/off flag.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melteria.Management.NotificationConfiguration.Dtos;

namespace Melteria.Management.NotificationConfiguration;

public interface INotificationConfigurationAppService
{
    Task<List<NotificationDefinitionWithConfigDto>> GetAllWithConfigurationsAsync();
    Task<bool> GetMasterEnabledAsync();
}
