/*
 * Sets up the Management web host as an ABP module, so ABP calls PreConfigureServices on every
 * module before any module's ConfigureServices. PreConfigureServices registers localization for
 * validation messages and adds this assembly as an MVC application part. ConfigureServices first
 * runs the private helpers for Razor Pages filters, bundles, AutoMapper, navigation, multi-tenancy
 * and branch authority. It then registers settings pages, form limits, wallet options and an HTTP
 * client. Several blocks configure the same options type, such as AbpBundlingOptions and
 * AbpToolbarOptions; their actions run in registration order and add to the same lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Localization;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Melteria.Management.Localization;
using Melteria.NameTranslator;
using Melteria.Management.Web.Menus;
using Melteria.Management.Web.Filters;
using Melteria.Management;
using Melteria.Management.Web.Wallet;
using Melteria.Management.Web.Settings;
using Melteria.Shared.Web.Toolbar;
using Melteria.Management.Web.Bundle;
using Volo.Abp.AspNetCore.Mvc.Localization;
using Volo.Abp.AspNetCore.Mvc.UI.Bundling;
using Volo.Abp.AspNetCore.Mvc.UI.Packages.SignalR;
using Volo.Abp.AspNetCore.Mvc.UI.Theme.Basic;
using Volo.Abp.AspNetCore.Mvc.UI.Theme.Shared.Toolbars;
using Volo.Abp.AspNetCore.SignalR;
using Volo.Abp.AutoMapper;
using Volo.Abp.Identity.Web;
using Volo.Abp.Identity.Web.Pages.Identity.Users;
using Volo.Abp.Modularity;
using Volo.Abp.MultiTenancy;
using Volo.Abp.SettingManagement.Web;
using Volo.Abp.SettingManagement.Web.Pages.SettingManagement;
using Volo.Abp.TenantManagement.Web;
using Volo.Abp.UI.Navigation;
using Volo.Abp.VirtualFileSystem;
using Melteria.UserManagement.Web;
using Melteria.Masterdata.Web;
using AbpExt.WhatsApp.Web;
using AbpExt.FileManagement.Web;
using AbpExt.BranchAuthority.AspNetCore.Mvc.UI;
using AbpExt.BranchAuthorityManagement.Web;
using AbpExt.WhatsApp.Web.Menus;
using AbpExt.BranchAuthorityManagement.Web.Bundle;
using AbpExt.TenantIdentityClientConfig.Web;
using AbpExt.License.Client.AspNetCore;
using Volo.Abp.UI;
using AbpExt.BranchAuthority.Abstractions;
using Volo.Abp.Security.Claims;
using Volo.Abp.Ui.LayoutHooks;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Http;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Text.Json;

namespace Melteria.Management.Web;

/// <summary>
/// ABP initializes every module listed here before this one, so their services and options are in
/// place when the configure calls below run.
/// </summary>
[DependsOn(
    typeof(ManagementApplicationContractsModule),
    typeof(AbpAspNetCoreMvcUiBasicThemeModule),
    typeof(AbpAutoMapperModule),
    typeof(AbpSettingManagementWebModule),
    typeof(AbpIdentityWebModule),
    typeof(AbpTenantManagementWebModule),
    typeof(AbpAspNetCoreSignalRModule),
    typeof(UserManagementWebModule),
    typeof(MasterdataWebModule),
    typeof(WhatsAppWebModule),
    typeof(FileManagementWebModule),
    typeof(BranchAuthorityManagementWebModule),
    typeof(AbpExtBranchAuthorityAspNetCoreMvcUiModule),
    typeof(AbpExtTenantIdentityClientConfigWebModule),
    typeof(NameTranslatorHttpApiModule),
    typeof(NameTranslatorHttpApiClientModule),
    typeof(AbpExtLicenseClientAspNetCoreModule)
)]
public class ManagementWebModule : AbpModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        // Data-annotation error messages from types in these three assemblies are looked up in
        // ManagementResource, so validation text on their models is localized from that resource.
        PreConfigure<AbpMvcDataAnnotationsLocalizationOptions>(options =>
        {
            options.AddAssemblyResource(
                typeof(ManagementResource),
                typeof(ManagementDomainSharedModule).Assembly,
                typeof(ManagementApplicationContractsModule).Assembly,
                typeof(ManagementWebModule).Assembly
            );
        });

        // Adds the assembly only when it is not already a part, so its controllers and Razor Pages
        // are discovered once rather than registered twice.
        PreConfigure<IMvcBuilder>(mvcBuilder =>
        {
            mvcBuilder.AddApplicationPartIfNotExists(typeof(ManagementWebModule).Assembly);
        });
    }

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // Kept for the bundling-mode check further down.
        var hostingEnvironment = context.Services.GetHostingEnvironment();

        ConfigureRazorPages(context);
        ConfigureBundles();
        ConfigureAutoMapper();
        ConfigureNavigationServices();
        ConfigureMultiTenancy();
        ConfigureBranchAuthority(context);


        // Files embedded in this assembly are served through the virtual file system, so pages,
        // scripts and styles can come from the assembly instead of disk.
        Configure<AbpVirtualFileSystemOptions>(options =>
        {
            options.FileSets.AddEmbedded<ManagementWebModule>(null, null);
        });

        // Each contributor adds its own tab to the setting management page, and the list keeps
        // them in the order they are added.
        Configure<SettingManagementPageOptions>(options =>
        {
            options.Contributors.Add(new Settings.PacsSettingPageContributor());
            options.Contributors.Add(new Settings.PatientPortalSettingPageContributor());
            options.Contributors.Add(new Settings.SMSSettingPageContributor());
            options.Contributors.Add(new Settings.WhatsappSettingPageContributor());
            options.Contributors.Add(new Settings.MasterdataSettingPageContributor());
            options.Contributors.Add(new Settings.ManagementSettingPageContributor());
            options.Contributors.Add(new Settings.RisSettingPageContributor());
            options.Contributors.Add(new Settings.GeneralLedgerSettingPageContributor());
            options.Contributors.Add(new Settings.AiSettingPageContributor());
            options.Contributors.Add(new Settings.OpenIdBrandingSettingPageContributor());
            options.Contributors.Add(new Settings.NotificationConfigurationSettingsPageContributor());
            options.Contributors.Add(new Settings.NotificationTemplateSettingsPageContributor());
        });

        // The form reader rejects a request with more form entries than this limit. Raising it to
        // 4096 lets large multi-field forms post, such as one with 2,000 fields.
        context.Services.Configure<FormOptions>(x =>
        {
            x.ValueCountLimit = 4096;
        });

        // Values from the "Wallet" configuration section are bound to WalletOptions; keys the
        // section lacks keep the class defaults.
        context.Services.Configure<WalletOptions>(
            context.Services.GetConfiguration().GetSection("Wallet"));

        // Consumers must ask IHttpClientFactory for this same name to get the client. A request
        // not answered within 10 seconds is cancelled with a TaskCanceledException.
        context.Services.AddHttpClient(WalletHandoffClient.HttpClientName, client =>
        {
            client.Timeout = TimeSpan.FromSeconds(10);
        });

        // Outside Development, scripts and styles are always bundled and minified; in Development
        // the mode set elsewhere stays in force.
        if (!hostingEnvironment.IsDevelopment())
        {
            Configure<AbpBundlingOptions>(options =>
            {
                options.Mode = BundlingMode.BundleAndMinify;
            });
        }

        Configure<AbpBundlingOptions>(options =>
        {
            options.ScriptBundles.Configure(
                Volo.Abp.AspNetCore.Mvc.UI.Theme.Shared.Bundling.StandardBundles.Scripts.Global,
                bundleConfiguration =>
                {
                }
            );
        });

        // ConfigureNavigationServices runs earlier in ConfigureServices, so
        // ManagementToolbarContributor sits ahead of this shared contributor in the list.
        Configure<AbpToolbarOptions>(options =>
        {
            options.Contributors.Add(new MelteriaSharedToolbarContributor());
        });
    }


    private void ConfigureRazorPages(ServiceConfigurationContext context)
    {
        // This builds ManagementWebOptions from the PreConfigure actions registered up to now, so
        // an action added after this call is not seen.
        var webOptions = context.Services.ExecutePreConfiguredActions<ManagementWebOptions>();

        context.Services.Configure<RazorPagesOptions>(options =>
        {
            // Each listed folder gets the filter on every page under it; with an empty list no
            // page is filtered. ServiceFilterAttribute resolves
            // ManagementAccessAuthorizationFilter from DI on each request, so that type must be
            // registered as a service.
            foreach (var folder in webOptions.AccessFilterPageFolders)
            {
                options.Conventions.AddFolderApplicationModelConvention(
                    folder,
                    model => model.Filters.Add(new ServiceFilterAttribute(typeof(ManagementAccessAuthorizationFilter))));
            }
        });

    }

    /// <summary>
    /// Adds extra files and contributors to existing bundles by name, and adds a layout hook for
    /// the license banner.
    /// </summary>
    private void ConfigureBundles()
    {
        Configure<AbpBundlingOptions>(options =>
        {
            // Inject into Basic.Global so it's everywhere
            options.StyleBundles.Configure(
                "Basic.Global",
                bundle =>
                {
                    // These paths are resolved through the virtual file system, and the files are
                    // appended to the Basic.Global style bundle used by every page.
                    bundle.AddFiles("/global-styles.css");
                    bundle.AddFiles("/libs/datatables.net/css/buttons.bootstrap5.min.css");
                }
            );
            options.ScriptBundles.Configure(
                "Basic.Global",
                bundle =>
                {
                    // The Buttons extension and its Bootstrap 5 and column-visibility add-ons
                    // depend on dataTables.buttons. This order keeps the base script first in the
                    // bundle.
                    bundle.AddFiles("/libs/datatables.net/js/dataTables.buttons.min.js");
                    bundle.AddFiles("/libs/datatables.net/js/buttons.bootstrap5.min.js");
                    bundle.AddFiles("/libs/datatables.net/js/buttons.colVis.min.js");
                }
            );

            // A second configure on the same bundle name appends the SignalR browser client to
            // Basic.Global without replacing the files added above.
            options.ScriptBundles.Configure(
                "Basic.Global",
                bundle =>
                {
                    bundle.AddContributors(typeof(SignalRBrowserScriptContributor));
                }
            );
        });
        // The bundle is keyed by the full name of the Identity users IndexModel, so these scripts
        // load only on that page. Both imported Bundle namespaces define
        // UsersExtensionGlobalScriptContributor, so each is named with global:: to pick the right
        // one.
        Configure<AbpBundlingOptions>(options =>
            {
                options.ScriptBundles.Configure(
                    typeof(IndexModel).FullName,
                    bundle =>
                    {
                        bundle.AddContributors(typeof(global::AbpExt.BranchAuthorityManagement.Web.Bundle.UsersExtensionGlobalScriptContributor));
                    }
                );
            }
        );

        Configure<AbpBundlingOptions>(options =>
            {
                options.ScriptBundles.Configure(
                    typeof(IndexModel).FullName,
                    bundle =>
                    {
                        bundle.AddContributors(typeof(global::Melteria.Management.Web.Bundle.UsersExtensionGlobalScriptContributor));
                    }
                );
            }
        );

        // The license expiry banner view component is rendered at the very start of the body on
        // every page that runs the layout hooks.
        Configure<AbpLayoutHookOptions>(options =>
        {
            options.Add(
                LayoutHooks.Body.First,
                typeof(global::AbpExt.License.Client.AspNetCore.Components.LicenseExpiryBanner.LicenseExpiryBannerViewComponent));
        });
    }

    private void ConfigureMultiTenancy()
    {
        Configure<AbpMultiTenancyOptions>(options =>
        {
            // Turns on ABP tenant resolution and tenant data filtering for the web host.
            options.IsEnabled = true;
        });
    }

    private void ConfigureBranchAuthority(ServiceConfigurationContext context)
    {
        context.Services.Configure<AbpClaimsPrincipalFactoryOptions>(options =>
        {
            // With dynamic claims on, the BranchId claim is refreshed on requests rather than kept
            // only from sign-in. AddIfNotContains stops a duplicate entry if another module
            // already added it.
            options.IsDynamicClaimsEnabled = true;
            options.DynamicClaims.AddIfNotContains("BranchId");
        });

        Configure<AbpExtBranchAuthorityOptions>(options =>
        {
             options.IsEnabled = true;
             // Role names are matched as given, so these two strings must equal the stored role
             // names exactly.
             options.ExcludedRoles = new string[] { "Patient", "ReferringPhysician" };
        });
    }

    private void ConfigureAutoMapper()
    {
        Configure<AbpAutoMapperOptions>(options =>
        {
            // With validate: false, AutoMapper configuration is not checked at startup, so
            // unmapped destination members do not stop the host.
            options.AddMaps<ManagementWebModule>(validate: false);
        });
    }

    private void ConfigureNavigationServices()
    {
        Configure<AbpNavigationOptions>(options =>
        {
            // Menu contributors run in list order, so WhatsApp items are contributed before the
            // management menu's own items.
            options.MenuContributors.Add(new WhatsAppMenuContributor());
            options.MenuContributors.Add(new ManagementMenuContributor());
        });

        Configure<AbpToolbarOptions>(options =>
        {
            options.Contributors.Add(new ManagementToolbarContributor());
        });
    }
}
