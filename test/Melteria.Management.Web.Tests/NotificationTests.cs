/*
 * Connects a SignalR client to the notifications hub with the admin's sign-in cookie, routed in
 * memory through the test server. It then posts two RealTimeNotifyEto events for the admin to the
 * event-bus endpoint. Only the event whose handler type is RealtimeNotifier must reach the client.
 */
using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Dignite.Abp.Notifications.SignalRNotifier;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.SignalR.Client;
using Xunit;

namespace Melteria.Management.Web.Tests;

public class NotificationTests : IClassFixture<WebApplicationFactory<Program>>
{
    private readonly WebApplicationFactory<Program> _factory;

    public NotificationTests(WebApplicationFactory<Program> factory)
    {
        _factory = factory;
    }

    [Fact]
    public async Task A_realtime_event_reaches_its_user_through_the_hub_and_another_handler_type_does_not()
    {
        var cookie = await _factory.SignInCookieAsync("admin");
        await using var connection = new HubConnectionBuilder()
            .WithUrl(new Uri(_factory.Server.BaseAddress, "signalr-hubs/notifications"), options =>
            {
                // The handler from the test server keeps hub traffic inside the process, and the
                // cookie authenticates the connection as admin.
                options.HttpMessageHandlerFactory = _ => _factory.Server.CreateHandler();
                options.Headers["Cookie"] = cookie;
            })
            .Build();
        // TrySetResult keeps only the first message. If the email event were delivered, the result
        // would be "By email" and the assertion would fail.
        var received = new TaskCompletionSource<string?>();
        connection.On<RealTimeNotifyEto>("ReceiveNotifications", x => received.TrySetResult(x.Data.Message));
        await connection.StartAsync();
        var client = _factory.CreateClient();

        // The email event is posted first, so a wrongly delivered message arrives before the
        // real-time one.
        await client.PostAsJsonAsync("/api/event-bus/RealTimeNotifyEto", new { Data = new { NotificationHandlerType = "EmailNotifier", Message = "By email" }, UserIds = new[] { TestClients.AdminId } });
        await client.PostAsJsonAsync("/api/event-bus/RealTimeNotifyEto", new { Data = new { NotificationHandlerType = "RealtimeNotifier", Message = "Report ready" }, UserIds = new[] { TestClients.AdminId } });

        // WaitAsync throws TimeoutException after 10 seconds, so a lost message fails the test
        // rather than hanging it.
        Assert.Equal("Report ready", await received.Task.WaitAsync(TimeSpan.FromSeconds(10)));
    }
}
