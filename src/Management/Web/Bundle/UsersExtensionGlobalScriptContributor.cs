/*
 * Replaces the users-extensions script entry in a bundle with mgmt-extensions.js, so every page
 * using that bundle loads the management script in place of the default one.
 */
using System.Collections.Generic;
using Volo.Abp.AspNetCore.Mvc.UI.Bundling;

namespace Melteria.Management.Web.Bundle;

public class UsersExtensionGlobalScriptContributor : BundleContributor
{
    public override void ConfigureBundle(BundleConfigurationContext context)
    {
        // The first file is the entry being replaced and the second is the one put in its place.
        context.Files.ReplaceOne(
            new BundleFile(
                "/Pages/Identity/Users/users-extensions.js"),
            new BundleFile("/Pages/Identity/Users/mgmt-extensions.js"));
    }
}
