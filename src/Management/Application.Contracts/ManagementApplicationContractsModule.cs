/*
 * Module that depends on the shared domain module and configures nothing itself.
 */
using Volo.Abp.Modularity;

namespace Melteria.Management;

[DependsOn(typeof(ManagementDomainSharedModule))]
public class ManagementApplicationContractsModule : AbpModule
{
}
