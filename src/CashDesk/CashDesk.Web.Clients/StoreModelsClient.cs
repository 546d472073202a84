using CashDesk.Application.Menu.Engine;

namespace CashDesk.Web.Clients;

public class StoreModelsClient(WebApiClient webApiClient)
{
    public Task<ApiResponse<IEnumerable<MenuCollection>>> GetStoreMenuCollectionsAsync(Guid storeId) =>
        webApiClient.GetAsync<IEnumerable<MenuCollection>>($"stores/{storeId}/menu-collections");
}
