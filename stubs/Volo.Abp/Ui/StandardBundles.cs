// Stand-in for the standard bundle names of Volo.Abp.AspNetCore.Mvc.UI.Theme.Shared, which no
// registry serves here.
namespace Volo.Abp.AspNetCore.Mvc.UI.Theme.Shared.Bundling;

public static class StandardBundles
{
    public static class Scripts
    {
        public const string Global = "Global";
    }
}
