/*
 * Keeps the task dictionary and its version in memcached, reached through one shared instance.
 */
using Enyim.Caching;
using Obravel.Notification.Common.Interfaces;

namespace Obravel.Notification.CAL;

public record NotificationCache(INotificationTask Task);

public class NotificationTaskCache {
    public static readonly NotificationTaskCache Instance = new();

    /// <summary>
    /// A missing dictionary reads as version 0, even if a version key is still stored.
    /// </summary>
    public int Version(MemcachedClient cacheClient) => cacheClient.Get<object>("NotificationTasks") == null ? 0 : cacheClient.Get<int>("NotificationTaskVersion");

    public bool TryUpdate(Dictionary<int, NotificationCache> dictionary, int version, out int count) {
        using var cacheClient = new MemcachedClient();
        count = dictionary.Count;
        // The && means the version is stored only after the dictionary store succeeds.
        return cacheClient.Store("NotificationTasks", dictionary) && cacheClient.Store("NotificationTaskVersion", version);
    }
}
