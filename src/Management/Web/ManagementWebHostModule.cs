using Dignite.Abp.Notifications.SignalRNotifier;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Modularity;

namespace Melteria.Management.Web;

/// <summary>
/// The program's module: the management web module with the application and notifications
/// modules, and the request pipeline.
/// </summary>
[DependsOn(
    typeof(ManagementWebModule),
    typeof(ManagementApplicationModule),
    typeof(AbpNotificationsSignalRNotifierModule)
)]
public class ManagementWebHostModule : AbpModule
{
    public override void OnApplicationInitialization(ApplicationInitializationContext context)
    {
        var app = context.GetApplicationBuilder();

        app.UseStaticFiles();
        app.UseRouting();
        app.UseAuthentication();
        app.UseAuthorization();
        app.UseEndpoints(endpoints =>
        {
            endpoints.MapRazorPages();
            endpoints.MapControllers();
            endpoints.MapHub<NotificationsHub>(NotificationsHub.Route);
        });
    }
}
