/*
 * Declares a module that only depends on ABP's SignalR module and configures nothing itself.
 */
using Volo.Abp.AspNetCore.SignalR;
using Volo.Abp.Modularity;

namespace Dignite.Abp.Notifications.SignalRNotifier;

[DependsOn(typeof(AbpAspNetCoreSignalRModule))]
public class AbpNotificationsSignalRNotifierModule : AbpModule
{
}
