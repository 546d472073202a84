namespace CashDesk.Web.Domain.Settings.Profile;

public interface IProfilePrinterSettings
{
    Guid? SelectedCustomerPrinterId { get; }

    Task SetProfileScopeAsync(Guid profileId);
}
