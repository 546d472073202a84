namespace CashDesk.Web.Clients;

public class SettingsClient(WebApiClient webApiClient)
{
    public Task<ApiResponse<Dictionary<string, Guid?>>> GetAsync(Guid scopeId) =>
        webApiClient.GetAsync<Dictionary<string, Guid?>>($"settings/{scopeId}");
}
