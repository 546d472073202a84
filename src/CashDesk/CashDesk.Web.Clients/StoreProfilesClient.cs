using CashDesk.Web.Domain.Models.Resources;

namespace CashDesk.Web.Clients;

public class StoreProfilesClient(WebApiClient webApiClient)
{
    public Task<ApiResponse<IEnumerable<Profile>>> GetAsync(Guid storeId) =>
        webApiClient.GetAsync<IEnumerable<Profile>>($"stores/{storeId}/profiles");

    public Task<ApiResponse<Profile>> GetAsync(Guid storeId, Guid profileId) =>
        webApiClient.GetAsync<Profile>($"stores/{storeId}/profiles/{profileId}");
}
