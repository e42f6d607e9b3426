// Stand-in for the start-up extensions of Volo.Abp.AspNetCore and Volo.Abp.AspNetCore.Mvc, which no
// registry serves here.
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Volo.Abp;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Modularity;

namespace Microsoft.Extensions.DependencyInjection;

public static class AbpAspNetCoreExtensions
{
    public static async Task<IAbpApplicationWithExternalServiceProvider> AddApplicationAsync<TStartupModule>(this WebApplicationBuilder builder)
        where TStartupModule : IAbpModule
    {
        builder.Services.ReplaceConfiguration(builder.Configuration);
        builder.Services.AddObjectAccessor<IWebHostEnvironment>(builder.Environment);
        builder.Services.AddObjectAccessor<IApplicationBuilder>();
        return await builder.Services.AddApplicationAsync<TStartupModule>();
    }

    public static async Task InitializeApplicationAsync(this WebApplication app)
    {
        app.Services.GetRequiredService<ObjectAccessor<IApplicationBuilder>>().Value = app;
        // ABP's version also registers shutdown and disposal of the application on the host's
        // stopping and stopped events. This one only initializes, so module shutdown code never
        // runs.
        await app.Services.GetRequiredService<IAbpApplicationWithExternalServiceProvider>().InitializeAsync(app.Services);
    }

    public static IApplicationBuilder GetApplicationBuilder(this ApplicationInitializationContext context)
    {
        return context.ServiceProvider.GetRequiredService<IObjectAccessor<IApplicationBuilder>>().Value!;
    }

    public static IWebHostEnvironment GetHostingEnvironment(this IServiceCollection services)
    {
        return services.GetObject<IWebHostEnvironment>();
    }

    public static IMvcBuilder AddApplicationPartIfNotExists(this IMvcBuilder builder, Assembly assembly)
    {
        if (!builder.PartManager.ApplicationParts.OfType<AssemblyPart>().Any(part => part.Assembly == assembly))
        {
            foreach (var part in ApplicationPartFactory.GetApplicationPartFactory(assembly).GetApplicationParts(assembly))
            {
                builder.PartManager.ApplicationParts.Add(part);
            }
        }

        return builder;
    }
}
