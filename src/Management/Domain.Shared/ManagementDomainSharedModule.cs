/*
 * Module with no dependencies and no configuration of its own.
 */
using Volo.Abp.Modularity;

namespace Melteria.Management;

public class ManagementDomainSharedModule : AbpModule
{
}
