// Stand-in for the typed distributed cache of Volo.Abp.Caching, which no registry serves here: the
// items are JSON in ASP.NET Core's distributed cache, under the item type's name and the key.
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.Extensions.Caching.Distributed;

namespace Volo.Abp.Caching;

public interface IDistributedCache<TCacheItem> where TCacheItem : class
{
    Task<TCacheItem?> GetAsync(string key);
    Task SetAsync(string key, TCacheItem value);
    Task RemoveAsync(string key);
}

public class DistributedCache<TCacheItem> : IDistributedCache<TCacheItem> where TCacheItem : class
{
    private readonly IDistributedCache _cache;

    public DistributedCache(IDistributedCache cache)
    {
        _cache = cache;
    }

    public async Task<TCacheItem?> GetAsync(string key)
    {
        var bytes = await _cache.GetAsync(NormalizeKey(key));
        return bytes == null ? null : JsonSerializer.Deserialize<TCacheItem>(bytes);
    }

    public Task SetAsync(string key, TCacheItem value)
    {
        return _cache.SetAsync(NormalizeKey(key), JsonSerializer.SerializeToUtf8Bytes(value), new DistributedCacheEntryOptions());
    }

    public Task RemoveAsync(string key)
    {
        return _cache.RemoveAsync(NormalizeKey(key));
    }

    private static string NormalizeKey(string key) => typeof(TCacheItem).FullName + ":" + key;
}
