namespace CashDesk.Web.Clients;

public class StoresClient(WebApiClient webApiClient)
{
    public StoreModelsClient   Models   { get; } = new(webApiClient);
    public StoreProfilesClient Profiles { get; } = new(webApiClient);
}
