// Stand-in for the AbpExt licence expiry banner. The licence server is not here and its stand-in
// always refuses, so the banner always says that the licence could not be validated.
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewComponents;
using Volo.Abp.AspNetCore.Mvc;

namespace AbpExt.License.Client.AspNetCore.Components.LicenseExpiryBanner;

public class LicenseExpiryBannerViewComponent : AbpViewComponent
{
    public IViewComponentResult Invoke()
    {
        return new HtmlContentViewComponentResult(new HtmlString(
            "<div class=\"alert alert-danger rounded-0 mb-0\" role=\"alert\" id=\"license-banner\">The licence could not be validated.</div>"));
    }
}
