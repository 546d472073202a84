using CashDesk.Web.Clients;
using CashDesk.Web.Domain.Settings;
using Microsoft.Extensions.DependencyInjection;

namespace CashDesk.Web.Components.Settings;

[Binding(typeof(IStoreIdentitySettings), Lifetime = ServiceLifetime.Scoped)]
public class StoreIdentitySettings : ScopeSettings, IStoreIdentitySettings
{
    public Guid? SelectedKitchenPrinterId      => GetValue();
    public Guid? SelectedLabelReceiptPrinterId => GetValue();

    public StoreIdentitySettings(IWebApiClient webApiClient) : base(webApiClient)
    {
    }

    public Task SetStoreScopeAsync(Guid storeId) => SetScopeAsync(storeId);
}
