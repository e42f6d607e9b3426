// Stand-in for the permission policies of Volo.Abp.Authorization, which no registry serves here: a
// policy name that no one registered is a permission.
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Options;
using Volo.Abp.Authorization.Permissions;

namespace Volo.Abp.Authorization;

public class PermissionRequirement : IAuthorizationRequirement
{
    public PermissionRequirement(string permissionName)
    {
        PermissionName = permissionName;
    }

    public string PermissionName { get; }
}

public class PermissionRequirementHandler : AuthorizationHandler<PermissionRequirement>
{
    private readonly PermissionChecker _permissionChecker;

    public PermissionRequirementHandler(PermissionChecker permissionChecker)
    {
        _permissionChecker = permissionChecker;
    }

    protected override Task HandleRequirementAsync(AuthorizationHandlerContext context, PermissionRequirement requirement)
    {
        if (_permissionChecker.IsGranted(context.User, requirement.PermissionName))
        {
            context.Succeed(requirement);
        }

        return Task.CompletedTask;
    }
}

public class AbpAuthorizationPolicyProvider : DefaultAuthorizationPolicyProvider
{
    public AbpAuthorizationPolicyProvider(IOptions<AuthorizationOptions> options) : base(options)
    {
    }

    public override async Task<AuthorizationPolicy?> GetPolicyAsync(string policyName)
    {
        // Any policy name not registered with the options becomes a permission policy here. ABP
        // builds such a policy only for a defined permission and otherwise returns null.
        return await base.GetPolicyAsync(policyName)
               ?? new AuthorizationPolicyBuilder().AddRequirements(new PermissionRequirement(policyName)).Build();
    }
}
