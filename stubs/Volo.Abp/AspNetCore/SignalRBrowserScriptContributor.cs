// Stand-in for the SignalR script package of Volo.Abp.AspNetCore.Mvc.UI.Packages, which no registry
// serves here; the web project copies the file from npm.
using System.Collections.Generic;
using Volo.Abp.AspNetCore.Mvc.UI.Bundling;

namespace Volo.Abp.AspNetCore.Mvc.UI.Packages.SignalR;

public class SignalRBrowserScriptContributor : BundleContributor
{
    public override void ConfigureBundle(BundleConfigurationContext context)
    {
        context.Files.AddIfNotContains(new BundleFile("/libs/signalr/browser/signalr.js"));
    }
}
