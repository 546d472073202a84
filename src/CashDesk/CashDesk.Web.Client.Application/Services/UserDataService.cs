using CashDesk.Application.Identity;
using CashDesk.Web.Clients;
using Microsoft.Extensions.DependencyInjection;

namespace CashDesk.Web.Client.Application.Services;

[Binding(typeof(IUserDataService), Lifetime = ServiceLifetime.Scoped)]
public class UserDataService : IUserDataService
{
    private readonly IWebApiClient _webApiClient;

    public UserDataService(IWebApiClient webApiClient)
    {
        _webApiClient = webApiClient;
    }

    public async Task<UserData> GetUserDataAsync(Guid userId)
    {
        var result = await _webApiClient.Users.GetDataAsync(userId);
        return result.Success ? result.Content : new UserData();
    }
}
