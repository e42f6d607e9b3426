// Stand-in for the sign-in service (a whole identity server is not rebuilt here): a cookie
// sign-in by user name for the users under "Identity:Users", with their id, name, roles and tenant
// as claims.
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.Account;

[Route("Account")]
public class AccountController : Controller
{
    private readonly IConfiguration _configuration;

    public AccountController(IConfiguration configuration)
    {
        _configuration = configuration;
    }

    [HttpGet("Login")]
    public IActionResult Login(string? returnUrl)
    {
        ViewData["ReturnUrl"] = returnUrl;
        return View();
    }

    [HttpPost("Login")]
    public async Task<IActionResult> Login(string? userName, string? returnUrl)
    {
        var user = _configuration.GetSection("Identity:Users:" + userName);
        // No password is taken or checked here; ABP's account login verifies the password through
        // ASP.NET Core Identity before signing in.
        if (string.IsNullOrWhiteSpace(userName) || user["Id"] is not { Length: > 0 } id)
        {
            ViewData["ReturnUrl"] = returnUrl;
            ViewData["Error"] = $"There is no user named '{userName}'.";
            return View();
        }

        var claims = new List<Claim> { new(ClaimTypes.NameIdentifier, id), new(ClaimTypes.Name, userName) };
        claims.AddRange(user.GetSection("Roles").Get<string[]>()?.Select(role => new Claim(ClaimTypes.Role, role)) ?? []);
        if (user["TenantId"] is { Length: > 0 } tenantId)
        {
            claims.Add(new Claim(CurrentTenant.TenantIdClaimType, tenantId));
            claims.Add(new Claim(CurrentTenant.TenantNameClaimType, user["TenantName"] ?? string.Empty));
        }

        await HttpContext.SignInAsync(new ClaimsPrincipal(new ClaimsIdentity(claims, CookieAuthenticationDefaults.AuthenticationScheme)));
        return LocalRedirect(Url.IsLocalUrl(returnUrl) ? returnUrl : "~/");
    }

    [HttpGet("Logout")]
    public async Task<IActionResult> Logout()
    {
        await HttpContext.SignOutAsync();
        return LocalRedirect("~/");
    }

    [Authorize]
    [HttpGet("Manage")]
    public IActionResult Manage(string? returnUrl)
    {
        ViewData["ReturnUrl"] = returnUrl;
        return View();
    }
}
