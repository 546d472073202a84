using CashDesk.Web.Domain.Options;

namespace CashDesk.Web.Clients;

[Binding(typeof(IWebApiClientProvider))]
public class WebApiClientProvider : IWebApiClientProvider
{
    private readonly HttpClient _httpClient;

    public WebApiClientProvider(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public Task<IWebApiClient> GetWebApiClientAsync(Guid organisationId)
    {
        return Task.FromResult<IWebApiClient>(new WebApiClient(_httpClient, new RemoteOrganisationOptions { OrganisationId = organisationId }));
    }
}
