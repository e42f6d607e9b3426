using Microsoft.Extensions.Configuration;
using Volo.Abp.MultiTenancy;

namespace Melteria.Shared.Extensions;

public static class ConfigurationExtensions
{
    /// <summary>
    /// The sign-in server of the current tenant, "AuthServer:Tenants:&lt;tenant name&gt;", where it
    /// has one; else "AuthServer:Authority".
    /// </summary>
    public static string GetTenantAuthorizationUrl(this IConfiguration configuration, ICurrentTenant currentTenant)
    {
        var tenantAuthority = currentTenant.Name == null ? null : configuration["AuthServer:Tenants:" + currentTenant.Name];
        return string.IsNullOrWhiteSpace(tenantAuthority) ? configuration["AuthServer:Authority"]! : tenantAuthority;
    }
}
