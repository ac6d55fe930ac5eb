/*
 * Exposes every stored task as an unfiltered query that runs only when enumerated.
 */
using Obravel.Notification.Data;
using Obravel.Notification.Data.Models;

namespace Obravel.Notification.DataLogic.Services;

public static class NotificationTaskService {
    public static IQueryable<NotificationTask> List(NotificationEntityContext context) => context.NotificationTasks;
}
