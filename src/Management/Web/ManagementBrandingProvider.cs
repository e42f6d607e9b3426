/*
 * Replaces the default branding provider so the app name and logo URL come from the Branding
 * configuration section.
 */
using Microsoft.Extensions.Configuration;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Ui.Branding;

namespace Melteria.Management.Web;

[Dependency(ReplaceServices = true)]
public class ManagementBrandingProvider : DefaultBrandingProvider
{
    private IConfiguration Configuration;

    public ManagementBrandingProvider(IConfiguration configuration)
    {
        Configuration = configuration;
    }

    /// <summary>
    /// Configuration is read on every access, and a missing key falls back to the fixed value.
    /// </summary>
    public override string AppName => Configuration.GetSection("Branding").GetValue<string>("AppName") ?? "Melteria Unified Platform";
    public override string LogoUrl => Configuration.GetSection("Branding").GetValue<string>("LogoUrl") ?? string.Empty;
}
