// Stand-in for the controller, view component and exception filter of Volo.Abp.AspNetCore.Mvc,
// which no registry serves here.
using System;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Volo.Abp.Users;

namespace Volo.Abp.AspNetCore.Mvc;

public abstract class AbpController : Controller
{
    protected Type? LocalizationResource { get; set; }

    protected IStringLocalizer L => HttpContext.RequestServices.GetRequiredService<IStringLocalizerFactory>().Create(LocalizationResource ?? GetType());

    protected IAuthorizationService AuthorizationService => HttpContext.RequestServices.GetRequiredService<IAuthorizationService>();

    protected ICurrentUser CurrentUser => HttpContext.RequestServices.GetRequiredService<ICurrentUser>();
}

public abstract class AbpViewComponent : ViewComponent
{
}

/// <summary>
/// A <see cref="UserFriendlyException"/> from a page or an action reaches the user as an error page
/// with its message.
/// </summary>
public class AbpUserFriendlyExceptionFilter : IAsyncPageFilter, IAsyncActionFilter
{
    public Task OnPageHandlerSelectionAsync(PageHandlerSelectedContext context) => Task.CompletedTask;

    public async Task OnPageHandlerExecutionAsync(PageHandlerExecutingContext context, PageHandlerExecutionDelegate next)
    {
        var executed = await next();
        if (executed.Exception is UserFriendlyException exception)
        {
            executed.Result = ErrorPage(exception);
            executed.ExceptionHandled = true;
        }
    }

    public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
    {
        var executed = await next();
        if (executed.Exception is UserFriendlyException exception)
        {
            executed.Result = ErrorPage(exception);
            executed.ExceptionHandled = true;
        }
    }

    /// <summary>
    /// Always returns an HTML page; ABP instead answers AJAX and API requests with a JSON error
    /// object.
    /// </summary>
    private static ContentResult ErrorPage(UserFriendlyException exception) => new()
    {
        StatusCode = 403,
        ContentType = "text/html",
        Content = $"<!DOCTYPE html><title>Error</title><h1>An error has occurred!</h1><p>{HtmlEncoder.Default.Encode(exception.Message)}</p>"
    };
}
