// Stand-in for the permission checker of Volo.Abp.Authorization, which no registry serves here: a
// permission is granted when one of the user's roles lists it under
// "Identity:Roles:<role>:Permissions".
using System.Linq;
using System.Security.Claims;
using Microsoft.Extensions.Configuration;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Authorization.Permissions;

public class PermissionChecker : ITransientDependency
{
    private readonly IConfiguration _configuration;

    public PermissionChecker(IConfiguration configuration)
    {
        _configuration = configuration;
    }

    public bool IsGranted(ClaimsPrincipal user, string permissionName)
    {
        return user.FindAll(ClaimTypes.Role).Any(role =>
            _configuration.GetSection($"Identity:Roles:{role.Value}:Permissions").Get<string[]>()?.Contains(permissionName) == true);
    }
}
