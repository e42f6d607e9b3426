/*
 * Contract for reading ten independent settings groups, each returned as its own DTO type. The
 * implementation shown binds each group from configuration and returns a DTO with default values,
 * never null, when the group is absent.
 */
using System.Threading.Tasks;

namespace Melteria.Management.Settings;

public interface ISettingsAppService
{
    Task<TenantSettingsDto> GetTenantSettingsAsync();
    Task<PatientPortalSettingsDto> GetPatientPortalSettingsAsync();
    Task<SMSSettingsDto> GetSMSSettingsAsync();
    Task<WhatsappSettingsDto> GetWhatsappSettingsAsync();
    Task<MasterdataSettingsDto> GetMasterdataSettingsAsync();
    Task<ManagementSettingsDto> GetManagementSettingsAsync();
    Task<RisSettingsDto> GetRisSettingsAsync();
    Task<GeneralLedgerSettingsDto> GetGeneralLedgerSettingsAsync();
    Task<AiSettingsDto> GetAiSettingsAsync();
    Task<OpenIdBrandingSettingsDto> GetOpenIdBrandingSettingsAsync();
}
