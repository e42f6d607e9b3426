// Stand-in for the Basic theme of Volo.Abp.AspNetCore.Mvc.UI.Theme.Basic, which no registry serves
// here: its layout is Themes/Basic/Layouts/Application.cshtml, and it puts jquery, bootstrap and
// datatables first in the Basic.Global bundles.
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.AspNetCore.Mvc.UI.Bundling;
using Volo.Abp.Modularity;

namespace Volo.Abp.AspNetCore.Mvc.UI.Theme.Basic;

[DependsOn(typeof(AbpAspNetCoreMvcModule))]
public class AbpAspNetCoreMvcUiBasicThemeModule : AbpModule
{
    public const string Layout = "/Themes/Basic/Layouts/Application.cshtml";
    public const string GlobalBundle = "Basic.Global";

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpBundlingOptions>(options =>
        {
            options.StyleBundles.Configure(GlobalBundle, bundle => bundle.AddFiles(
                "/libs/bootstrap/css/bootstrap.min.css",
                "/libs/datatables.net-bs5/css/dataTables.bootstrap5.min.css"));
            options.ScriptBundles.Configure(GlobalBundle, bundle => bundle.AddFiles(
                "/libs/jquery/jquery.js",
                "/libs/bootstrap/js/bootstrap.bundle.min.js",
                "/libs/datatables.net/js/dataTables.min.js",
                "/libs/datatables.net-bs5/js/dataTables.bootstrap5.min.js"));
        });
    }
}
