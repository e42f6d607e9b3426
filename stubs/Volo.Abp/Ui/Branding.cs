// Stand-in for the branding of Volo.Abp.UI, which no registry serves here.
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Ui.Branding;

public interface IBrandingProvider
{
    string AppName { get; }
    string? LogoUrl { get; }
}

public class DefaultBrandingProvider : IBrandingProvider, ITransientDependency
{
    public virtual string AppName => "MyApplication";
    public virtual string? LogoUrl => null;
}
