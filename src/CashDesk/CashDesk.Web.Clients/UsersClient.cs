using CashDesk.Application.Identity;

namespace CashDesk.Web.Clients;

public class UsersClient(WebApiClient webApiClient)
{
    public Task<ApiResponse<UserData>> GetDataAsync(Guid userId) => webApiClient.GetAsync<UserData>($"users/{userId}/data");
}
