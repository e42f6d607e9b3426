// Stand-in for the IsGrantedAsync extension of Volo.Abp.Authorization, which no registry serves
// here: the permission is checked for the current request's user.
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace Microsoft.AspNetCore.Authorization;

public static class AbpAuthorizationServiceExtensions
{
    public static async Task<bool> IsGrantedAsync(this IAuthorizationService authorizationService, string policyName)
    {
        var user = new HttpContextAccessor().HttpContext?.User ?? new ClaimsPrincipal();
        return (await authorizationService.AuthorizeAsync(user, policyName)).Succeeded;
    }
}
