namespace CashDesk.Web.Client.Application.Services;

public interface ICurrentStoreProvider
{
    Task<Guid?> GetStoreIdAsync();
}
