/*
 * When an authenticated user opens the index page with a Branch query value, the page switches
 * that user's current authority branch. It writes the branch to a cookie under the configured key,
 * drops the user's cached dynamic claims and stores the new branch in a distributed cache entry
 * keyed by user and tenant. Without a Branch value the GET does nothing.
 */
using System;
using System.Threading.Tasks;
using AbpExt.BranchAuthority.Abstractions;
using AbpExt.BranchAuthority.AspNetCore;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.Caching;
using Volo.Abp.Security.Claims;

namespace Melteria.Management.Web.Pages;

[Authorize]
public class IndexModel : ManagementPageModel
{
    [BindProperty(SupportsGet = true)]
    public Guid? Branch { get; set; }
    public async Task OnGetAsync()
    {
        if (Branch != null && CurrentUser.IsAuthenticated)
        {
            var branchOptions = LazyServiceProvider.GetRequiredService<IOptions<AbpExtAspNetCoreAuthorityBranchOptions>>().Value;
            AbpExtAuthorityBranchCookieHelper.SetAuthorityBranch(HttpContext, CurrentUser.Id, Branch, branchOptions.BranchAuthorityKey);

            var claimCache = LazyServiceProvider.GetRequiredService<IDistributedCache<AbpDynamicClaimCacheItem>>();
            // Removing the entry keeps a later claim lookup from reading claims cached before the
            // branch switch.
            await claimCache.RemoveAsync(AbpDynamicClaimCacheItem.CalculateCacheKey(CurrentUser.Id!.Value, CurrentTenant?.Id));

            var userAuthorityBranchCache = LazyServiceProvider.GetRequiredService<IDistributedCache<AbpExtUserCurrentAuthorityBranchCacheItem>>();
            string key = AbpExtUserCurrentAuthorityBranchCacheItem.CalculateCacheKey(CurrentUser.Id!.Value, CurrentTenant?.Id);
            // The item repeats the user, tenant and branch, under a key built from the same user
            // and tenant as the claim cache key.
            await userAuthorityBranchCache.SetAsync(
                key,
                new AbpExtUserCurrentAuthorityBranchCacheItem(CurrentUser.Id!.Value, CurrentTenant?.Id, Branch));
        }
    }
}
