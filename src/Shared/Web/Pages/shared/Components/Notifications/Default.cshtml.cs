/*
 * View component that renders the notifications toolbar view; the Widget attribute makes the page
 * include Default.js wherever this component appears.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.AspNetCore.Mvc.UI.Widgets;
using Volo.Abp.DependencyInjection;


namespace Melteria.Shared.Web.Pages.shared.Components.Notifications;

[Widget(ScriptFiles = new[] { "/Pages/shared/Components/Notifications/Default.js" })]
public class NotificationsToolbarViewComponent : AbpViewComponent
{
    public async Task<IViewComponentResult> InvokeAsync()
    {
        // Task.FromResult wraps the synchronous view result to fit the async signature.
        return await Task.FromResult(View("/Pages/shared/Components/Notifications/Default.cshtml"));
    }
}
