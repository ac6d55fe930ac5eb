// Stand-in for the Enyim memcached client: it keeps the items in this process.
namespace Enyim.Caching;

public class MemcachedClient : IDisposable {
    private static readonly Dictionary<string, object> Items = new();
    public T Get<T>(string key) => Items.TryGetValue(key, out var value) ? (T)value : default;
    /// <summary>
    /// Always true here, while the Enyim client returns false when a store fails.
    /// </summary>
    public bool Store(string key, object value) { Items[key] = value; return true; }
    public void Dispose() { }
}
