/*
 * Module that depends on the application contracts module and configures nothing itself.
 */
using Volo.Abp.Modularity;

namespace Melteria.Management;

[DependsOn(typeof(ManagementApplicationContractsModule))]
public class ManagementApplicationModule : AbpModule
{
}
