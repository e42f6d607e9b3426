/*
 * Exposes ten settings groups, each bound from configuration through one shared generic reader.
 * Each public method only names its group, and GetAsync does the binding on every call, with no
 * caching and never returning null.
 */
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Volo.Abp.DependencyInjection;

namespace Melteria.Management.Settings;

/// <summary>
/// Reads each settings group from its configuration section "Settings:&lt;group&gt;".
/// </summary>
public class SettingsAppService : ISettingsAppService, ITransientDependency
{
    private readonly IConfiguration _configuration;

    public SettingsAppService(IConfiguration configuration)
    {
        _configuration = configuration;
    }

    /// <summary>
    /// The group string has to match the configuration section name, ignoring case: "Tenant" reads
    /// keys such as "Settings:Tenant:PacsUrl".
    /// </summary>
    public Task<TenantSettingsDto> GetTenantSettingsAsync() => GetAsync<TenantSettingsDto>("Tenant");

    public Task<PatientPortalSettingsDto> GetPatientPortalSettingsAsync() => GetAsync<PatientPortalSettingsDto>("PatientPortal");

    public Task<SMSSettingsDto> GetSMSSettingsAsync() => GetAsync<SMSSettingsDto>("SMS");

    public Task<WhatsappSettingsDto> GetWhatsappSettingsAsync() => GetAsync<WhatsappSettingsDto>("Whatsapp");

    public Task<MasterdataSettingsDto> GetMasterdataSettingsAsync() => GetAsync<MasterdataSettingsDto>("Masterdata");

    public Task<ManagementSettingsDto> GetManagementSettingsAsync() => GetAsync<ManagementSettingsDto>("Management");

    public Task<RisSettingsDto> GetRisSettingsAsync() => GetAsync<RisSettingsDto>("Ris");

    public Task<GeneralLedgerSettingsDto> GetGeneralLedgerSettingsAsync() => GetAsync<GeneralLedgerSettingsDto>("GeneralLedger");

    public Task<AiSettingsDto> GetAiSettingsAsync() => GetAsync<AiSettingsDto>("Ai");

    public Task<OpenIdBrandingSettingsDto> GetOpenIdBrandingSettingsAsync() => GetAsync<OpenIdBrandingSettingsDto>("OpenIdBranding");

    private Task<T> GetAsync<T>(string group) where T : new()
    {
        // Get returns null when the section is missing or empty, and the caller then gets a new T
        // with every property at its default. A section holding only
        // "Settings:GeneralLedger:Currency" = "EUR" gives Currency "EUR" and FiscalYearStartMonth
        // 0. A value that cannot be converted, such as "Jan" for an int, makes Get throw. The
        // new() constraint is what allows the fallback.
        return Task.FromResult(_configuration.GetSection("Settings:" + group).Get<T>() ?? new T());
    }
}
