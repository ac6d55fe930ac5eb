/*
 * EF Core entity for notification tasks, read by the cache layer through INotificationTask; a new
 * instance defaults to Scheduled.
 */
using Obravel.Notification.Common.Interfaces;
using Obravel.Notification.Common.Types;

namespace Obravel.Notification.Data.Models;

public class NotificationTask : INotificationTask {
    public int Id { get; set; }
    public NotificationType Type { get; set; }
    public NotificationStatusType StatusType { get; set; }
    public int UpdateAt { get; set; }
    public void Init() { }
}
