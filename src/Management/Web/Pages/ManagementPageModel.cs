/*
 * Base for these page models, so each derived page localizes through ManagementResource.
 */
using Melteria.Management.Localization;
using Volo.Abp.AspNetCore.Mvc.UI.RazorPages;

namespace Melteria.Management.Web.Pages;

public abstract class ManagementPageModel : AbpPageModel
{
    protected ManagementPageModel()
    {
        LocalizationResourceType = typeof(ManagementResource);
    }
}
