/*
 * Notification kinds and task statuses; Scheduled is the only status.
 */
namespace Obravel.Notification.Common.Types;

public enum NotificationType { AppMessage, AppNotification, Item, Shop, User }

public enum NotificationStatusType { Scheduled }
