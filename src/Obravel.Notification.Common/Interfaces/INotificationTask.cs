/*
 * Minimal task view the cache reads: identity, status and update stamp.
 */
using Obravel.Notification.Common.Types;

namespace Obravel.Notification.Common.Interfaces;

public interface INotificationTask {
    int Id { get; }
    NotificationStatusType StatusType { get; }
    int UpdateAt { get; }
}
