namespace Dignite.Abp.Notifications;

/// <summary>
/// The way a notification reaches its users.
/// </summary>
public enum NotificationHandlerType
{
    RealtimeNotifier,
    EmailNotifier,
    SmsNotifier
}
