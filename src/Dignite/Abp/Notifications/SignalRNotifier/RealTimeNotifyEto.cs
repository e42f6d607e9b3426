using System;
using System.Collections.Generic;

namespace Dignite.Abp.Notifications.SignalRNotifier;

/// <summary>
/// The event another service publishes to notify users in real time.
/// </summary>
public class RealTimeNotifyEto
{
    public RealTimeNotificationData Data { get; set; } = new();

    public List<Guid> UserIds { get; set; } = new();
}

public class RealTimeNotificationData
{
    public NotificationHandlerType NotificationHandlerType { get; set; }

    public string? NotificationName { get; set; }

    public string? Message { get; set; }

    public DateTime CreationTime { get; set; }
}
