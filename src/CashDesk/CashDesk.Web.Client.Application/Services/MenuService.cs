/*
 * Keeps a per-store cache of menu collections loaded from the web API and updates it from SignalR
 * messages. A new product line appends its menu, and a published menu version replaces the cached
 * entry in stores that hold that menu. One semaphore serializes the initial load and both
 * handlers, because they read and change the same lists. After a change, a MenusUpdated event is
 * published so listeners can reload.
 */
using System.Collections.Concurrent;
using CashDesk.Application.Events;
using CashDesk.Application.Menu.Engine;
using CashDesk.Application.SignalR.Message;
using CashDesk.Application.SignalR.Router;
using CashDesk.Web.Clients;
using CashDesk.Web.Domain.Models.Resources;
using CashDesk.Web.Domain.Models.Resources.Menu;
using Microsoft.Extensions.DependencyInjection;

namespace CashDesk.Web.Client.Application.Services;

[Binding(typeof(IMenuService), Lifetime = ServiceLifetime.Scoped)]
public class MenuService : IMenuService
{
    /// <summary>
    /// This routing key is published with no content after a cached menu list changes.
    /// </summary>
    public const string MenusUpdatedRoutingKey = "MenusService.MenusUpdated";

    private readonly IWebApiClient                                                                              _webApiClient;
    private readonly IEventService                                                                              _eventService;
    private readonly ISignalRRouter                                                                             _signalRRouter;
    /// <summary>
    /// The cache is keyed by store id. Each list is handed to callers of GetMenusAsync and is also
    /// changed in place by the SignalR handlers.
    /// </summary>
    private readonly ConcurrentDictionary<Guid, List<MenuCollection>> _storeMenus = new();
    private readonly SemaphoreSlim                                                                              _semaphore    = new(1, 1);

    public MenuService(IWebApiClient webApiClient, IEventService eventService, ISignalRRouter signalRRouter)
    {
        _webApiClient  = webApiClient;
        _eventService   = eventService;
        _signalRRouter = signalRRouter;
        // Each construction registers both handlers under fresh ids, so every instance of this
        // scoped service adds its own pair.
        _signalRRouter.AddSignalRMessageHandler(Guid.NewGuid(), "menus.published", MenuUpdatedAsync);
        _signalRRouter.AddSignalRMessageHandler(Guid.NewGuid(), "product-lines.created", ProductLineCreated);
    }

    public async Task<IEnumerable<MenuCollection>> GetMenusAsync(Guid storeId)
    {
        await _semaphore.WaitAsync();
        try
        {
            // Only stores absent from the cache reach the API. A failed call caches nothing, so
            // the next call retries.
            if (!_storeMenus.TryGetValue(storeId, out var menus))
            {
                var result = await _webApiClient.Stores.Models.GetStoreMenuCollectionsAsync(storeId);
                if (result.Success)
                {
                    menus = result.Content.ToList();
                    _storeMenus.TryAdd(storeId, menus);
                }
            }

            // Returns an empty collection when the fetch failed.
            return menus ?? [];
        }
        finally
        {
            _semaphore.Release();
        }
    }

    public async Task ProductLineCreated(SignalRMessage signalRMessage)
    {
        try
        {
            await _semaphore.WaitAsync();
            var productLine = signalRMessage.GetContent<ProductLine>();
            // Product lines for stores whose menus were never loaded are ignored; those stores get
            // the new menu on their first GetMenusAsync call.
            if (_storeMenus.TryGetValue(productLine.StoreId, out var menus))
            {
                var menuResponse = await _webApiClient.Menus.GetAsync(productLine.MenuId);
                if (!menuResponse.Success)
                    return;
                var menu = menuResponse.Content;

                // The menu is added only when a published version with description and master data
                // exists.
                var menuVersion = await GetLatestPublishedVersionAsync(menu.Id);
                if (menuVersion.IsNull())
                    return;

                menus.Add(new MenuCollection()
                {
                    Name          = menu.Name,
                    Id            = menu.Id,
                    VersionId     = menuVersion.Id,
                    ProductLineId = productLine.Id,
                    MasterData    = menuVersion.MenuMasterData,
                });

                _eventService.Publish(MenusUpdatedRoutingKey);
            }
        }
        finally
        {
            _semaphore.Release();
        }
    }

    public async Task MenuUpdatedAsync(SignalRMessage signalRMessage)
    {
        try
        {
            await _semaphore.WaitAsync();
            var menuVersionBase = signalRMessage.GetContent<MenuVersionBase>();
            foreach (var storeMenus in _storeMenus)
            {
                // Matching is by menu id, so if a store holds the menu under several product
                // lines, only its first entry is replaced.
                var menu = storeMenus.Value.FirstOrDefault(i => i.Id == menuVersionBase.MenuId);
                if (menu.IsNull())
                    continue;

                if (menu.VersionId == menuVersionBase.Id)
                    continue;

                var menuVersion = await GetLatestPublishedVersionAsync(menuVersionBase.MenuId);
                // The API is asked again for each matching store. A missing published version
                // returns from the whole handler, so stores later in the loop are not checked.
                if (menuVersion.IsNull())
                    return;
                // The old entry is removed and a new one is appended at the end of the list. The
                // new entry keeps the cached name, id and product line but takes the new version
                // and master data.
                storeMenus.Value.Remove(menu);
                storeMenus.Value.Add(new MenuCollection()
                {
                    Name          = menu.Name,
                    Id            = menu.Id,
                    VersionId     = menuVersion.Id,
                    ProductLineId = menu.ProductLineId,
                    MasterData    = menuVersion.MenuMasterData,
                });

                _eventService.Publish(MenusUpdatedRoutingKey);
            }
        }
        finally
        {
            _semaphore.Release();
        }
    }

    /// <summary>
    /// Returns the latest published version only when the call succeeded and the version has both a
    /// description and master data; otherwise it returns null.
    /// </summary>
    private async Task<MenuVersion?> GetLatestPublishedVersionAsync(Guid menuId)
    {
        var result = await _webApiClient.Menus.Versions.GetLatestPublishedAsync(menuId);
        if (!result.Success || result.Content.IsNull() || result.Content.MenuDescription.IsNull() || result.Content.MenuMasterData.IsNull())
            return null;
        return result.Content;
    }
}
