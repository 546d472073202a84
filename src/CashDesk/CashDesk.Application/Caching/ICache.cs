using Microsoft.Extensions.Caching.Memory;

namespace CashDesk.Application.Caching;

public interface ICache
{
    Task<T?> GetOrCreateAsync<T>(string key, Func<ICacheEntry, Task<T>> factory);
}
