using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;

namespace CashDesk.Application.Caching;

[Binding(typeof(ICache), Lifetime = ServiceLifetime.Singleton)]
public class Cache : ICache
{
    private readonly MemoryCache _memoryCache = new(new MemoryCacheOptions());

    public Task<T?> GetOrCreateAsync<T>(string key, Func<ICacheEntry, Task<T>> factory) => _memoryCache.GetOrCreateAsync(key, factory);
}
