namespace CashDesk.Web.Domain.Settings;

public interface IStoreIdentitySettings
{
    Guid? SelectedKitchenPrinterId      { get; }
    Guid? SelectedLabelReceiptPrinterId { get; }

    Task SetStoreScopeAsync(Guid storeId);
}
