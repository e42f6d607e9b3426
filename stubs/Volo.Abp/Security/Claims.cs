// Stand-in for the claims options and dynamic claim cache item of Volo.Abp.Security, which no
// registry serves here.
using System;
using System.Collections.Generic;

namespace Volo.Abp.Security.Claims;

public class AbpClaimsPrincipalFactoryOptions
{
    public bool IsDynamicClaimsEnabled { get; set; }
    public List<string> DynamicClaims { get; } = new();
}

public class AbpDynamicClaimCacheItem
{
    public static string CalculateCacheKey(Guid userId, Guid? tenantId) => $"{tenantId}:{userId}";
}
