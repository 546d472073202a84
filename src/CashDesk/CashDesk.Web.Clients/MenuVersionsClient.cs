using CashDesk.Web.Domain.Models.Resources.Menu;

namespace CashDesk.Web.Clients;

public class MenuVersionsClient(WebApiClient webApiClient)
{
    public Task<ApiResponse<MenuVersion>> GetLatestPublishedAsync(Guid menuId) =>
        webApiClient.GetAsync<MenuVersion>($"menus/{menuId}/versions/latest-published");
}
