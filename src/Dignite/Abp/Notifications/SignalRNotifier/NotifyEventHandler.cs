/*
 * Receives RealTimeNotifyEto events from the distributed event bus and pushes each real-time
 * notification through NotificationsHub to the connected clients of its target users.
 */
using Microsoft.AspNetCore.SignalR;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.DependencyInjection;
using Volo.Abp.EventBus;
using Volo.Abp.EventBus.Distributed;

namespace Dignite.Abp.Notifications.SignalRNotifier
{
    /// <summary>
    /// A notification event handler that pushes notifications via <see cref="NotificationsHub" />.
    /// </summary>
    public class NotifyEventHandler
        : IDistributedEventHandler<RealTimeNotifyEto>,
            ITransientDependency
    {
        private readonly IHubContext<NotificationsHub, INotificationClient> _hubContext;

        public NotifyEventHandler(IHubContext<NotificationsHub, INotificationClient> hubContext)
        {
            _hubContext = hubContext;
        }

        public async Task HandleEventAsync(RealTimeNotifyEto notification)
        {
            // Events routed to other handler types are ignored, so only real-time notifications
            // reach the hub.
            if (notification.Data.NotificationHandlerType == NotificationHandlerType.RealtimeNotifier)
            {
                // SignalR addresses users by string, so each user id is converted with ToString
                // before the notification is sent to all their connections.
                await _hubContext.Clients
                    .Users(notification.UserIds.Select(userId => userId.ToString()))
                    .ReceiveNotifications(notification);
            }
        }
    }
}
