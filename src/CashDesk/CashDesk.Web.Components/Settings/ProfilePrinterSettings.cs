using CashDesk.Web.Clients;
using CashDesk.Web.Domain.Settings.Profile;
using Microsoft.Extensions.DependencyInjection;

namespace CashDesk.Web.Components.Settings;

[Binding(typeof(IProfilePrinterSettings), Lifetime = ServiceLifetime.Scoped)]
public class ProfilePrinterSettings : ScopeSettings, IProfilePrinterSettings
{
    public Guid? SelectedCustomerPrinterId => GetValue();

    public ProfilePrinterSettings(IWebApiClient webApiClient) : base(webApiClient)
    {
    }

    public Task SetProfileScopeAsync(Guid profileId) => SetScopeAsync(profileId);
}
