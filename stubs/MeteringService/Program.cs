// Stand-in for the metering service's AI Credits wallet handoff (the metering service is not
// here). POST api/wallet/metering/handoff checks X-Metering-Key against the ClientKey setting and
// answers a one-time wallet link made for that user; opening the link shows whose wallet it is
// and whether they may distribute.
using System;
using System.Collections.Concurrent;
using System.Net;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

var builder = WebApplication.CreateBuilder(args);
var app = builder.Build();
var handoffs = new ConcurrentDictionary<string, Handoff>();

app.MapPost("/api/wallet/metering/handoff", (HttpRequest request, Handoff handoff) =>
{
    if (string.IsNullOrEmpty(app.Configuration["ClientKey"]) || request.Headers["X-Metering-Key"] != app.Configuration["ClientKey"])
    {
        return Results.Unauthorized();
    }

    var token = Guid.NewGuid().ToString("N");
    handoffs[token] = handoff;
    return Results.Json(new { value = new { url = $"{request.Scheme}://{request.Host}/wallet/{token}" } });
});

app.MapGet("/wallet/{token}", (string token) => handoffs.TryRemove(token, out var handoff)
    ? Results.Content(
        $"<!DOCTYPE html><title>AI Credits</title><h1>AI Credits wallet of {WebUtility.HtmlEncode(handoff.UserName)}</h1>" +
        $"<p>May distribute: {(handoff.CanDistribute ? "yes" : "no")}</p>", "text/html")
    : Results.NotFound());

app.Run();

record Handoff(Guid? TenantId, string UserId, string UserName, bool CanDistribute);
