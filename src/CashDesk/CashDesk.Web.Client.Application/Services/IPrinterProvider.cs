using CashDesk.Web.Domain.Models.Resources;

namespace CashDesk.Web.Client.Application.Services;

public interface IPrinterProvider
{
    Task<IEnumerable<Profile>?> GetProfilesAsync(Guid storeId);

    Task<Guid?> GetSelectedCustomerPrinterIdAsync();

    Task<Guid?> GetSelectedKitchenPrinterIdAsync();

    Task<Guid?> GetSelectedLabelPrinterIdAsync();
}
