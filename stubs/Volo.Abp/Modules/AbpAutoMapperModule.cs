// Stand-in for Volo.Abp.AutoMapper, which no registry serves here: the profiles of the assemblies
// added with AddMaps make the IMapper.
using System.Collections.Generic;
using System.Reflection;
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.Modularity;

namespace Volo.Abp.AutoMapper;

public class AbpAutoMapperOptions
{
    public List<Assembly> Assemblies { get; } = new();

    public void AddMaps<TModule>(bool validate = false)
    {
        Assemblies.AddIfNotContains(typeof(TModule).Assembly);
    }
}

public class AbpAutoMapperModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddSingleton<IMapper>(services => new MapperConfiguration(
            configuration => configuration.AddMaps(services.GetRequiredService<IOptions<AbpAutoMapperOptions>>().Value.Assemblies)).CreateMapper());
    }
}
