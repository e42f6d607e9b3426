// Stand-in for the AbpExt branch authority ASP.NET Core part, which no registry serves here: the
// branch cookie's name and the helper that writes it.
using System;
using Microsoft.AspNetCore.Http;

namespace AbpExt.BranchAuthority.AspNetCore;

public class AbpExtAspNetCoreAuthorityBranchOptions
{
    public string BranchAuthorityKey { get; set; } = "AbpExt.AuthorityBranch";
}

public static class AbpExtAuthorityBranchCookieHelper
{
    public static void SetAuthorityBranch(HttpContext httpContext, Guid? userId, Guid? branchId, string key)
    {
        httpContext.Response.Cookies.Append(key, branchId?.ToString() ?? string.Empty, new CookieOptions { HttpOnly = true, IsEssential = true });
    }
}
