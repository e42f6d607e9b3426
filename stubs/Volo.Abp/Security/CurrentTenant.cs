// Stand-in for the current tenant of Volo.Abp.MultiTenancy, which no registry serves here: read
// from the claims that the sign-in stand-in writes, while multi-tenancy is enabled.
using System;
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Options;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.MultiTenancy;

public interface ICurrentTenant
{
    Guid? Id { get; }
    string? Name { get; }
}

public class AbpMultiTenancyOptions
{
    public bool IsEnabled { get; set; }
}

public class CurrentTenant : ICurrentTenant, ITransientDependency
{
    public const string TenantIdClaimType = "tenantid";
    public const string TenantNameClaimType = "tenantname";

    private readonly IHttpContextAccessor _httpContextAccessor;
    private readonly AbpMultiTenancyOptions _options;

    public CurrentTenant(IHttpContextAccessor httpContextAccessor, IOptions<AbpMultiTenancyOptions> options)
    {
        _httpContextAccessor = httpContextAccessor;
        _options = options.Value;
    }

    public Guid? Id => Guid.TryParse(FindClaim(TenantIdClaimType), out var id) ? id : null;
    public string? Name => FindClaim(TenantNameClaimType);

    private string? FindClaim(string claimType)
    {
        return _options.IsEnabled ? _httpContextAccessor.HttpContext?.User.FindFirstValue(claimType) : null;
    }
}
