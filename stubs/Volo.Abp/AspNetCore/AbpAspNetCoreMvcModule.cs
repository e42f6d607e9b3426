// Stand-in for the MVC module of Volo.Abp.AspNetCore.Mvc, which no registry serves here: Razor
// Pages and controllers, cookie sign-in, permission policies, the JSON localizer, the distributed
// cache and the event bus, on plain ASP.NET Core.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Volo.Abp.AspNetCore.Mvc.Localization;
using Volo.Abp.Authorization;
using Volo.Abp.Caching;
using Volo.Abp.EventBus.Distributed;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;

namespace Volo.Abp.AspNetCore.Mvc;

public class AbpAspNetCoreMvcModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        var services = context.Services;
        services.AddHttpContextAccessor();
        services.AddDistributedMemoryCache();
        services.AddSingleton(typeof(IDistributedCache<>), typeof(DistributedCache<>));
        services.AddAuthentication(CookieAuthenticationDefaults.AuthenticationScheme).AddCookie(options =>
        {
            options.LoginPath = "/Account/Login";
            options.Events.OnRedirectToAccessDenied = redirect =>
            {
                // Answers a denied request with a bare 403, whereas the ASP.NET Core cookie
                // handler by default redirects to /Account/AccessDenied.
                redirect.Response.StatusCode = 403;
                return Task.CompletedTask;
            };
        });

        var localizationOptions = services.ExecutePreConfiguredActions<AbpMvcDataAnnotationsLocalizationOptions>();
        var mvcBuilder = services
            .AddMvc(options => options.Filters.Add<AbpUserFriendlyExceptionFilter>())
            .AddDataAnnotationsLocalization(options => options.DataAnnotationLocalizerProvider = (type, factory) =>
                factory.Create(localizationOptions.AssemblyResources.GetValueOrDefault(type.Assembly) ?? type));
        mvcBuilder.AddApplicationPartIfNotExists(typeof(AbpAspNetCoreMvcModule).Assembly);
        services.ExecutePreConfiguredActions(mvcBuilder);

        services.AddSingleton<IStringLocalizerFactory, JsonStringLocalizerFactory>();
        services.AddSingleton<IAuthorizationPolicyProvider, AbpAuthorizationPolicyProvider>();
        services.AddTransient<IAuthorizationHandler, PermissionRequirementHandler>();
    }

    public override void PostConfigureServices(ServiceConfigurationContext context)
    {
        var handlers = context.Services
            .Where(x => !x.IsKeyedService && x.ImplementationType != null && DistributedEventBus.GetEventTypes(x.ImplementationType).Length > 0)
            .Select(x => x.ImplementationType!)
            .Distinct()
            .ToList();
        Configure<AbpDistributedEventBusOptions>(options => options.Handlers.AddRange(handlers));
    }
}
