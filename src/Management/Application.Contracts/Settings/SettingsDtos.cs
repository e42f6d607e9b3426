/*
 * Plain data holders for the settings groups, one class per group, filled from configuration by
 * SettingsAppService. The binder only writes keys that exist, so an unset string stays null, an
 * unset bool stays false and an unset int stays 0.
 */
namespace Melteria.Management.Settings;

/// <summary>
/// The tenant-wide settings that the PACS panel shows.
/// </summary>
public class TenantSettingsDto
{
    public string? PacsUrl { get; set; }
    public string? AeTitle { get; set; }
}

public class PatientPortalSettingsDto
{
    public bool IsEnabled { get; set; }
    public string? PortalUrl { get; set; }
}

public class SMSSettingsDto
{
    public string? SenderName { get; set; }
    public string? Language { get; set; }
}

public class WhatsappSettingsDto
{
    public string? PhoneNumber { get; set; }
}

public class MasterdataSettingsDto
{
    public string? CodePrefix { get; set; }
}

public class ManagementSettingsDto
{
    public string? SupportEmail { get; set; }
}

public class RisSettingsDto
{
    public string? RisUrl { get; set; }
}

public class GeneralLedgerSettingsDto
{
    public string? Currency { get; set; }
    /// <summary>
    /// A missing key leaves this at 0, which is not a month number.
    /// </summary>
    public int FiscalYearStartMonth { get; set; }
}

public class AiSettingsDto
{
    public bool IsEnabled { get; set; }
    public string? Model { get; set; }
}

public class OpenIdBrandingSettingsDto
{
    public string? AppName { get; set; }
    public string? LogoUrl { get; set; }
    public string? PrimaryColor { get; set; }
}
