// Stand-in for the AbpExt branch authority contributor to the users page bundle, which no registry
// serves here.
using Volo.Abp.AspNetCore.Mvc.UI.Bundling;

namespace AbpExt.BranchAuthorityManagement.Web.Bundle;

public class UsersExtensionGlobalScriptContributor : BundleContributor
{
    public override void ConfigureBundle(BundleConfigurationContext context)
    {
        context.Files.Add(new BundleFile("/Pages/Identity/Users/users-extensions.js"));
    }
}
