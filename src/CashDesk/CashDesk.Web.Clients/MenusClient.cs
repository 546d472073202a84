using CashDesk.Web.Domain.Models.Resources.Menu;

namespace CashDesk.Web.Clients;

public class MenusClient(WebApiClient webApiClient)
{
    public MenuVersionsClient Versions { get; } = new(webApiClient);

    public Task<ApiResponse<Menu>> GetAsync(Guid menuId) => webApiClient.GetAsync<Menu>($"menus/{menuId}");
}
