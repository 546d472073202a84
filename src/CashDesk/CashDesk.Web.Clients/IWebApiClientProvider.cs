namespace CashDesk.Web.Clients;

public interface IWebApiClientProvider
{
    Task<IWebApiClient> GetWebApiClientAsync(Guid organisationId);
}
