/*
 * Merges changed tasks into the cached dictionary, then stores it versioned by their newest
 * UpdateAt.
 */
using Enyim.Caching;
using Obravel.Notification.Common.Interfaces;
using Obravel.Notification.Common.Types;

namespace Obravel.Notification.CAL.Services;

public static class NotificationTaskCacheService {
    public static bool UpdateCache(List<INotificationTask> taskList, out int count, MemcachedClient cacheClient, int lastCacheUpdate, out string log) {
        var dictionary = cacheClient.Get<Dictionary<int, NotificationCache>>("NotificationTasks");
        // Scheduled tasks are added or replaced by Id; any other status removes that Id.
        foreach (var task in taskList)
            if (task.StatusType == NotificationStatusType.Scheduled)
                dictionary[task.Id] = new(task);
            else
                dictionary.Remove(task.Id);
        log = $"{taskList.Count} tasks changed since {lastCacheUpdate}";
        // Max needs a non-empty list; tasks updated at 11 and 12 give version 12.
        return NotificationTaskCache.Instance.TryUpdate(dictionary, taskList.Max(x => x.UpdateAt), out count);
    }
}
