// Stand-in for the current user of Volo.Abp.Users, which no registry serves here: read from the
// claims that the sign-in stand-in writes.
using System;
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using Volo.Abp.DependencyInjection;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.Users;

/// <summary>
/// Has only these four members; the ABP interface also offers email, roles and claim lookups such
/// as FindClaim.
/// </summary>
public interface ICurrentUser
{
    bool IsAuthenticated { get; }
    Guid? Id { get; }
    string? UserName { get; }
    Guid? TenantId { get; }
}

public class CurrentUser : ICurrentUser, ITransientDependency
{
    private readonly IHttpContextAccessor _httpContextAccessor;

    public CurrentUser(IHttpContextAccessor httpContextAccessor)
    {
        _httpContextAccessor = httpContextAccessor;
    }

    public bool IsAuthenticated => Id.HasValue;
    public Guid? Id => FindGuid(ClaimTypes.NameIdentifier);
    public string? UserName => _httpContextAccessor.HttpContext?.User.FindFirstValue(ClaimTypes.Name);
    public Guid? TenantId => FindGuid(CurrentTenant.TenantIdClaimType);

    private Guid? FindGuid(string claimType)
    {
        return Guid.TryParse(_httpContextAccessor.HttpContext?.User.FindFirstValue(claimType), out var value) ? value : null;
    }
}

public static class CurrentUserExtensions
{
    public static Guid GetId(this ICurrentUser currentUser) => currentUser.Id!.Value;
}
