/*
 * Runs before every Razor page handler it is registered for and checks signed-in users against the
 * CanAccessManagement policy. Anonymous requests pass through to the handler without a check. A
 * failed check short-circuits the pipeline with a 403 HTML message, so the handler never runs.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Volo.Abp.DependencyInjection;
using System.Threading.Tasks;

namespace Melteria.Management.Web.Filters;

public class ManagementAccessAuthorizationFilter : IAsyncPageFilter, ITransientDependency
{
    private readonly IAuthorizationService _authorizationService;

    public ManagementAccessAuthorizationFilter(IAuthorizationService authorizationService)
    {
        _authorizationService = authorizationService;
    }

    /// <summary>
    /// Nothing happens at handler selection; all the work is done in OnPageHandlerExecutionAsync.
    /// </summary>
    public async Task OnPageHandlerSelectionAsync(PageHandlerSelectedContext context)
    {
        await Task.CompletedTask;
    }

    public async Task OnPageHandlerExecutionAsync(PageHandlerExecutingContext context, PageHandlerExecutionDelegate next)
    {
        // The null-conditional check treats a missing identity like an unauthenticated one, so
        // both skip the policy check.
        if (context.HttpContext.User.Identity?.IsAuthenticated == true)
        {
            // The resource is null, so the policy is evaluated against the user alone.
            var result = await _authorizationService.AuthorizeAsync(context.HttpContext.User, null, "CanAccessManagement");
            if (!result.Succeeded)
            {
                context.HttpContext.Response.StatusCode = 403;
                // Setting Result and returning without calling next() stops the page handler from
                // executing.
                context.Result = new ContentResult
                {
                    Content = "Access Denied: You do not have permission to access the Management application.",
                    ContentType = "text/html",
                    StatusCode = 403
                };
                return;
            }
        }

        // Reached by anonymous users and by users who passed the policy.
        await next();
    }
}
