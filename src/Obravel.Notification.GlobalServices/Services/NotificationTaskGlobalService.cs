/*
 * Keeps a Memcached copy of notification tasks of selected types in step with the database. Update
 * reads the cache's stored version, which is the newest task UpdateAt it has seen. If that version
 * is 0, it rebuilds the whole cache from scheduled tasks. Otherwise it passes only the tasks
 * changed since then to NotificationTaskCacheService. ResetCache forces the full rebuild directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obravel.Logger;
using Obravel.Notification.CAL;
using Obravel.Notification.CAL.Services;
using Obravel.Notification.Common.Interfaces;
using Obravel.Notification.Common.Types;
using Obravel.Notification.Data;
using Obravel.Notification.Data.Models;
using Obravel.Notification.DataLogic.Services;

namespace Obravel.Notification.GlobalServices.Services {
    public static class NotificationTaskGlobalService {
        /// <summary>
        /// Only tasks of these five types are cached, and both Update and ResetCache filter their
        /// queries by this list.
        /// </summary>
        private static readonly List<NotificationType> CachedTaskTypes = new List<NotificationType> { NotificationType.AppMessage, NotificationType.AppNotification, NotificationType.Item, NotificationType.Shop, NotificationType.User }; 

        public static bool Update(out int count) {
            using (var context = new NotificationEntityContext()) {
                count = 0;
                var query = NotificationTaskService.List(context).Where(x => CachedTaskTypes.Contains(x.Type));

                using (var cacheClient = new Enyim.Caching.MemcachedClient()) {
                    // A version of 0 is treated as an empty or unset cache, so the whole cache is
                    // rebuilt instead of patched.
                    var lastCacheUpdate = NotificationTaskCache.Instance.Version(cacheClient);
                    if (lastCacheUpdate == 0)
                        return ResetCache(query, out count);
                    // Returns false without touching the cache when no task of the cached types
                    // changed after the stored version.
                    if (!query.Any(x => x.UpdateAt > lastCacheUpdate))
                        return false;
                    string log;
                    // ToList runs the query before the cast, so the conversion happens in memory.
                    // Unlike ResetCache, this path does not filter by status.
                    var taskList = query.Where(x => x.UpdateAt > lastCacheUpdate).ToList().Select(x => (INotificationTask)x).ToList();

                    var result = NotificationTaskCacheService.UpdateCache(taskList, out count, cacheClient, lastCacheUpdate, out log);

                    if (log != null && Log.ShouldLog(LogLevel.MinimumLogging))
                        Log.i("Notification task update cache logs: {0}.", log);

                    return result;
                }
            }
        }

        /// <summary>
        /// Builds the same type-filtered query and discards the bool result of the rebuild.
        /// </summary>
        public static void ResetCache(out int count) {
            using (var context = new NotificationEntityContext()) {
                ResetCache(NotificationTaskService.List(context).Where(x => CachedTaskTypes.Contains(x.Type)), out count);
            }
        }

        private static bool ResetCache(IQueryable<NotificationTask> queryable, out int count) {
            var notificationTasks = queryable.Where(x => x.StatusType == NotificationStatusType.Scheduled).ToList();
            // maxUpdateAt becomes the new cache version. For example, tasks updated at 5 and 9
            // store version 9, and with no scheduled tasks it stays 0.
            var maxUpdateAt = 0;
            foreach (var notificationTask in notificationTasks) {
                notificationTask.Init();
                maxUpdateAt = Math.Max(maxUpdateAt, notificationTask.UpdateAt);
            }
            var dictionary = notificationTasks.ToDictionary(x => x.Id, x => new NotificationCache(x));

            return NotificationTaskCache.Instance.TryUpdate(dictionary, maxUpdateAt, out count);
        }
    }
}
