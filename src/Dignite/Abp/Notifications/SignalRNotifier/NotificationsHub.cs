using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.SignalR;

namespace Dignite.Abp.Notifications.SignalRNotifier;

/// <summary>
/// The hub signed-in users connect to at /signalr-hubs/notifications; a user is known by the name
/// identifier claim.
/// </summary>
[Authorize]
public class NotificationsHub : Hub<INotificationClient>
{
    public const string Route = "/signalr-hubs/notifications";
}
