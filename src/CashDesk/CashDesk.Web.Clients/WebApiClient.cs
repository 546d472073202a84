using CashDesk.Web.Domain.Options;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;

namespace CashDesk.Web.Clients;

[Binding(typeof(IWebApiClient), Lifetime = ServiceLifetime.Scoped)]
public class WebApiClient : IWebApiClient
{
    private readonly HttpClient _httpClient;
    private readonly Guid       _organisationId;

    public StoresClient   Stores   { get; }
    public MenusClient    Menus    { get; }
    public SettingsClient Settings { get; }
    public UsersClient    Users    { get; }

    public WebApiClient(HttpClient httpClient, RemoteOrganisationOptions remoteOrganisationOptions)
    {
        _httpClient     = httpClient;
        _organisationId = remoteOrganisationOptions.OrganisationId;
        Stores          = new StoresClient(this);
        Menus           = new MenusClient(this);
        Settings        = new SettingsClient(this);
        Users           = new UsersClient(this);
    }

    internal async Task<ApiResponse<T>> GetAsync<T>(string path)
    {
        var response = await _httpClient.GetAsync($"organisations/{_organisationId}/{path}");
        if (!response.IsSuccessStatusCode)
            return new ApiResponse<T>(false, default!);

        var content = await response.Content.ReadAsStringAsync();
        return new ApiResponse<T>(true, JsonConvert.DeserializeObject<T>(content)!);
    }
}
