// Stand-in for the AbpExt branch authority abstractions, which no registry serves here: the options
// and the cached current branch of a user.
using System;

namespace AbpExt.BranchAuthority.Abstractions;

public class AbpExtBranchAuthorityOptions
{
    public bool IsEnabled { get; set; }
    public string[] ExcludedRoles { get; set; } = Array.Empty<string>();
}

public class AbpExtUserCurrentAuthorityBranchCacheItem
{
    public AbpExtUserCurrentAuthorityBranchCacheItem(Guid userId, Guid? tenantId, Guid? branchId)
    {
        UserId = userId;
        TenantId = tenantId;
        BranchId = branchId;
    }

    public Guid UserId { get; }
    public Guid? TenantId { get; }
    public Guid? BranchId { get; }

    public static string CalculateCacheKey(Guid userId, Guid? tenantId) => $"{tenantId}:{userId}";
}
