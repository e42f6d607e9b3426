/*
 * Checks that a Branch query string on the home page switches the signed-in user's current branch.
 * The page must set the branch cookie, remove the user's dynamic-claim cache entry, and store the
 * branch in the branch cache under the user's tenant and id. A later plain request must not set
 * the cookie again.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using AbpExt.BranchAuthority.Abstractions;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Caching;
using Volo.Abp.Security.Claims;
using Xunit;

namespace Melteria.Management.Web.Tests;

public class HomePageTests : IClassFixture<WebApplicationFactory<Program>>
{
    private readonly WebApplicationFactory<Program> _factory;

    public HomePageTests(WebApplicationFactory<Program> factory)
    {
        _factory = factory;
    }

    [Fact]
    public async Task A_branch_in_the_query_switches_the_users_branch()
    {
        // The cache keys built from these ids must be those of the user signed in as acme-admin,
        // or the cache assertions would look at entries the page never touches.
        var tenantId = Guid.Parse("7e3f0000-0000-0000-0000-000000000001");
        var userId = Guid.Parse("5c2d0000-0000-0000-0000-000000000004");
        // A fresh random branch, so a value cached by an earlier request can't satisfy the
        // assertion.
        var branch = Guid.NewGuid();
        var claimCache = _factory.Services.GetRequiredService<IDistributedCache<AbpDynamicClaimCacheItem>>();
        // Seeds an entry so that its removal can be observed. Without the seed, the null check
        // below would pass even if the page did nothing.
        await claimCache.SetAsync(AbpDynamicClaimCacheItem.CalculateCacheKey(userId, tenantId), new AbpDynamicClaimCacheItem());
        var client = await _factory.CreateClientAsync("acme-admin");

        var response = await client.GetAsync("/?Branch=" + branch);

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        // Single requires exactly one Set-Cookie header on this response.
        Assert.Contains($"AbpExt.AuthorityBranch={branch}", response.Headers.GetValues("Set-Cookie").Single());
        Assert.Null(await claimCache.GetAsync(AbpDynamicClaimCacheItem.CalculateCacheKey(userId, tenantId)));
        var cached = await _factory.Services.GetRequiredService<IDistributedCache<AbpExtUserCurrentAuthorityBranchCacheItem>>()
            .GetAsync(AbpExtUserCurrentAuthorityBranchCacheItem.CalculateCacheKey(userId, tenantId));
        Assert.Equal(branch, cached!.BranchId);

        // Without a Branch query the page sets no cookie, so the switch happens only when one is
        // asked for.
        Assert.False((await client.GetAsync("/")).Headers.Contains("Set-Cookie"));
    }
}
