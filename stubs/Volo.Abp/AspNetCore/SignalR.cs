// Stand-in for Volo.Abp.AspNetCore.SignalR, which no registry serves here: adds SignalR.
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Modularity;

namespace Volo.Abp.AspNetCore.SignalR;

[DependsOn(typeof(AbpAspNetCoreMvcModule))]
public class AbpAspNetCoreSignalRModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddSignalR();
    }
}
