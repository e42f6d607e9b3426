/*
 * Twelve ISettingPageContributor implementations each add one group to the ABP setting management
 * page: a SettingPageGroup with a fixed id, display name and view component type. The PACS and
 * patient portal contributors return true from CheckPermissionsAsync for every context. The ten
 * others resolve IAuthorizationService from the context's service provider and ask whether the
 * current user is granted a named permission. No contributor keeps state. ConfigureAsync never
 * calls CheckPermissionsAsync, so any gating on that result rests with whoever calls them.
 */
using System.Threading.Tasks;
using Melteria.Management.Web.Components.AiSettingsGroup;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Authorization;
using Volo.Abp.SettingManagement.Web.Pages.SettingManagement;


namespace Melteria.Management.Web.Settings;

/// <summary>
/// Adds the PACS group; its permission answer is a constant, so no authorization service is
/// resolved.
/// </summary>
public class PacsSettingPageContributor : ISettingPageContributor
{
    public Task<bool> CheckPermissionsAsync(SettingPageCreationContext context)
    {
        // A completed task holding true: the answer is the same for every user and tenant, and
        // nothing is awaited.
        return Task.FromResult(true);
    }

    public Task ConfigureAsync(SettingPageCreationContext context)
    {
        // The arguments are the group id, a literal display name that never passes through a
        // localizer, and the view component type that renders the group.
        context.Groups.Add(
                new SettingPageGroup(
                    "Melteria.Pacs.PacsSettingGroup",
                    "Pacs Setting",
                    typeof(Melteria.Management.Web.Components.PacsSettingGroup.PacsSettingGroupViewComponent)
                )
          );

        // Adding to the list is synchronous, so an already completed task is returned instead of
        // marking the method async.
        return Task.CompletedTask;
    }
}

/// <summary>
/// Same shape as the PACS contributor: an unconditional true and one group backed by the patient
/// portal view component.
/// </summary>
public class PatientPortalSettingPageContributor : ISettingPageContributor
{
    public Task<bool> CheckPermissionsAsync(SettingPageCreationContext context)
    {
        return Task.FromResult(true);
    }

    public Task ConfigureAsync(SettingPageCreationContext context)
    {
        // Every contributor here appends to the same context.Groups list, each with a distinct id.
        context.Groups.Add(
                new SettingPageGroup(
                    "Melteria.Pacs.PatientPortalSettingGroup",
                    "Patient Portal Setting",
                    typeof(Melteria.Management.Web.Components.PatientPortalSettingsViewComponent.PatientPortalSettingsViewComponent)
                )
          );

        return Task.CompletedTask;
    }
}

/// <summary>
/// Adds the SMS group; its check asks for the SMSPortalSettings permission.
/// </summary>
public class SMSSettingPageContributor : ISettingPageContributor
{
    public async Task<bool> CheckPermissionsAsync(SettingPageCreationContext context)
    {
        // Resolved per call from the context's service provider; the contributor has no
        // constructor dependencies.
        var authorize = context.ServiceProvider.GetRequiredService<IAuthorizationService>();
        // IsGrantedAsync with a name evaluates it for the current principal and yields a bool, so
        // an ungranted user gets false rather than an exception.
        return await authorize.IsGrantedAsync("SMSPortalSettings");
    }

    public Task ConfigureAsync(SettingPageCreationContext context)
    {
        context.Groups.Add(
                new SettingPageGroup(
                    "Melteria.Pacs.SMSSettingsGroup",
                    "SMS Setting",
                    typeof(Melteria.Management.Web.Components.SMSSettingsGroup.SMSSettingsViewComponent)
                )
          );

        return Task.CompletedTask;
    }
}

/// <summary>
/// Adds the WhatsApp group, checking WhatsappSettings with the same resolve-then-ask steps as the
/// SMS contributor.
/// </summary>
public class WhatsappSettingPageContributor : ISettingPageContributor
{
    public async Task<bool> CheckPermissionsAsync(SettingPageCreationContext context)
    {
        var authorize = context.ServiceProvider.GetRequiredService<IAuthorizationService>();
        return await authorize.IsGrantedAsync("WhatsappSettings");
    }

    public Task ConfigureAsync(SettingPageCreationContext context)
    {
        context.Groups.Add(
                new SettingPageGroup(
                    "Melteria.Pacs.WhatsappSettingsGroup",
                    "Whatsapp Setting",
                    typeof(Melteria.Management.Web.Components.WhatsappSettingsGroup.WhatsappSettingsViewComponent)
                )
          );

        return Task.CompletedTask;
    }
}

/// <summary>
/// Adds the master data group; its check asks for MasterdataSettings.
/// </summary>
public class MasterdataSettingPageContributor : ISettingPageContributor
{
    public async Task<bool> CheckPermissionsAsync(SettingPageCreationContext context)
    {
        var authorize = context.ServiceProvider.GetRequiredService<IAuthorizationService>();
        return await authorize.IsGrantedAsync("MasterdataSettings");
    }

    public Task ConfigureAsync(SettingPageCreationContext context)
    {
        context.Groups.Add(
                new SettingPageGroup(
                    "Melteria.Pacs.MasterdataSettingsGroup",
                    "Masterdata Setting",
                    typeof(Melteria.Management.Web.Components.MasterdataSettingGroup.MasterdataSettingGroupViewComponent)
                )
          );

        return Task.CompletedTask;
    }
}

/// <summary>
/// Adds the management group; its check asks for ManagementSettings.
/// </summary>
public class ManagementSettingPageContributor : ISettingPageContributor
{
    public async Task<bool> CheckPermissionsAsync(SettingPageCreationContext context)
    {
        var authorize = context.ServiceProvider.GetRequiredService<IAuthorizationService>();
        return await authorize.IsGrantedAsync("ManagementSettings");
    }

    public Task ConfigureAsync(SettingPageCreationContext context)
    {
        context.Groups.Add(
                new SettingPageGroup(
                    "Melteria.Pacs.ManagementSettingsGroup",
                    "Management Setting",
                    typeof(Melteria.Management.Web.Components.ManagementSettingGroup.ManagementSettingGroupViewComponent)
                )
          );

        return Task.CompletedTask;
    }
}

/// <summary>
/// Adds the RIS group; its check asks for RisSettings.
/// </summary>
public class RisSettingPageContributor : ISettingPageContributor
{
    public async Task<bool> CheckPermissionsAsync(SettingPageCreationContext context)
    {
        var authorize = context.ServiceProvider.GetRequiredService<IAuthorizationService>();
        return await authorize.IsGrantedAsync("RisSettings");
    }

    public Task ConfigureAsync(SettingPageCreationContext context)
    {
        context.Groups.Add(
                new SettingPageGroup(
                    "Melteria.Pacs.RisSettingsGroup",
                    "Ris Setting",
                    typeof(Melteria.Management.Web.Components.RisSettingGroup.RisSettingGroupViewComponent)
                )
          );

        return Task.CompletedTask;
    }
}


/// <summary>
/// Adds the AI group; its view component type is reached through the AiSettingsGroup namespace
/// import instead of a fully qualified name.
/// </summary>
public class AiSettingPageContributor : ISettingPageContributor
{
    public async Task<bool> CheckPermissionsAsync(SettingPageCreationContext context)
    {
        var authorize = context.ServiceProvider.GetRequiredService<IAuthorizationService>();
        return await authorize.IsGrantedAsync("AiSettings");
    }

    public Task ConfigureAsync(SettingPageCreationContext context)
    {
        // This id, like the OpenID branding one, uses the Melteria.Management prefix while the
        // others use Melteria.Pacs; code matching groups by id must use the exact string.
        context.Groups.Add(
                new SettingPageGroup(
                    "Melteria.Management.AiSettingsGroup",
                    "AI Settings",
                    typeof(AiSettingsGroupViewComponent)
                )
          );

        return Task.CompletedTask;
    }
}

/// <summary>
/// Adds the general ledger group; its check asks for GeneralLedgerSettings.
/// </summary>
public class GeneralLedgerSettingPageContributor : ISettingPageContributor
{
    public async Task<bool> CheckPermissionsAsync(SettingPageCreationContext context)
    {
        var authorize = context.ServiceProvider.GetRequiredService<IAuthorizationService>();
        return await authorize.IsGrantedAsync("GeneralLedgerSettings");
    }

    public Task ConfigureAsync(SettingPageCreationContext context)
    {
        context.Groups.Add(
                new SettingPageGroup(
                    "Melteria.Pacs.GeneralLedgerSettingsGroup",
                    "General Ledger Setting",
                    typeof(Melteria.Management.Web.Components.GeneralLedgerSettingGroup.GeneralLedgerSettingGroupViewComponent)
                )
          );

        return Task.CompletedTask;
    }
}

/// <summary>
/// Adds the OpenID branding group; its check asks for OpenIdBrandingSettings.
/// </summary>
public class OpenIdBrandingSettingPageContributor : ISettingPageContributor
{
    public async Task<bool> CheckPermissionsAsync(SettingPageCreationContext context)
    {
        var authorize = context.ServiceProvider.GetRequiredService<IAuthorizationService>();
        return await authorize.IsGrantedAsync("OpenIdBrandingSettings");
    }

    public Task ConfigureAsync(SettingPageCreationContext context)
    {
        context.Groups.Add(
                new SettingPageGroup(
                    "Melteria.Management.OpenIdBrandingSettingGroup",
                    "OpenID Branding",
                    typeof(Melteria.Management.Web.Components.OpenIdBrandingSettingGroup.OpenIdBrandingSettingGroupViewComponent)
                )
          );

        return Task.CompletedTask;
    }
}

/// <summary>
/// Adds the notification configuration group; unlike most checks here, its permission name carries
/// a Management. prefix.
/// </summary>
public class NotificationConfigurationSettingsPageContributor : ISettingPageContributor
{
    public async Task<bool> CheckPermissionsAsync(SettingPageCreationContext context)
    {
        var authorize = context.ServiceProvider.GetRequiredService<IAuthorizationService>();
        // Names are matched as whole strings, so NotificationConfigurationSettings without the
        // prefix would be a different permission.
        return await authorize.IsGrantedAsync("Management.NotificationConfigurationSettings");
    }

    public Task ConfigureAsync(SettingPageCreationContext context)
    {
        context.Groups.Add(
                new SettingPageGroup(
                    "Melteria.Pacs.NotificationConfigurationSettingsGroup",
                    "Notification Configuration Setting",
                    typeof(Melteria.Management.Web.Components.NotificationConfigurationSettingsGroup.NotificationConfigurationSettingsViewComponent)
                )
          );

        return Task.CompletedTask;
    }
}

/// <summary>
/// Adds the notification template group; its check asks for
/// Management.NotificationTemplateManagement, a name unlike both the group id and its display text.
/// </summary>
public class NotificationTemplateSettingsPageContributor : ISettingPageContributor
{
    public async Task<bool> CheckPermissionsAsync(SettingPageCreationContext context)
    {
        var authorize = context.ServiceProvider.GetRequiredService<IAuthorizationService>();
        return await authorize.IsGrantedAsync("Management.NotificationTemplateManagement");
    }

    public Task ConfigureAsync(SettingPageCreationContext context)
    {
        context.Groups.Add(
                new SettingPageGroup(
                    "Melteria.Pacs.NotificationTemplateSettingsGroup",
                    "Notification Template Management",
                    typeof(Melteria.Management.Web.Components.NotificationTemplateSettingsGroup.NotificationTemplateSettingsViewComponent)
                )
          );

        return Task.CompletedTask;
    }
}
