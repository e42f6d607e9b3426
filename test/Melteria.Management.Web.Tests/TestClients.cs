/*
 * Builds HTTP clients for the in-memory test host that neither follow redirects nor keep cookies,
 * optionally signed in. SignInCookieAsync posts a user name to the login endpoint and returns its
 * session cookie, and CreateClientAsync attaches that cookie to every request the new client
 * sends.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Testing;

namespace Melteria.Management.Web.Tests;

/// <summary>
/// Clients of the program that follow no redirect, signed in through the sign-in stand-in.
/// </summary>
public static class TestClients
{
    public const string AdminId = "5c2d0000-0000-0000-0000-000000000001";

    public static async Task<string> SignInCookieAsync(this WebApplicationFactory<Program> factory, string userName)
    {
        // Redirects are off so the login's own response, which carries Set-Cookie, is returned
        // instead of the page it redirects to.
        using var client = factory.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false, HandleCookies = false });
        var response = await client.PostAsync("/Account/Login", new FormUrlEncodedContent(new Dictionary<string, string> { ["userName"] = userName }));
        // GetValues throws if no Set-Cookie header came back; splitting on ';' keeps only the
        // name=value pair and drops attributes such as path.
        return response.Headers.GetValues("Set-Cookie").First().Split(';')[0];
    }

    public static async Task<HttpClient> CreateClientAsync(this WebApplicationFactory<Program> factory, string? userName = null)
    {
        var client = factory.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false, HandleCookies = false });
        if (userName != null)
        {
            // With HandleCookies false the client stores no cookies, so the pair must be a default
            // header.
            client.DefaultRequestHeaders.Add("Cookie", await factory.SignInCookieAsync(userName));
        }

        return client;
    }
}
