using CashDesk.Web.Domain.Settings;
using CashDesk.Web.Domain.Settings.Profile;
using Microsoft.Extensions.DependencyInjection;

namespace CashDesk.Web.Components.Settings;

[Binding(typeof(IClientSettingsManager), Lifetime = ServiceLifetime.Scoped)]
public class ClientSettingsManager : IClientSettingsManager
{
    private readonly IStoreIdentitySettings  _storeIdentitySettings;
    private readonly IProfilePrinterSettings _profilePrinterSettings;

    public Guid? OrganisationId { get; private set; }

    public ClientSettingsManager(IStoreIdentitySettings storeIdentitySettings, IProfilePrinterSettings profilePrinterSettings)
    {
        _storeIdentitySettings  = storeIdentitySettings;
        _profilePrinterSettings = profilePrinterSettings;
    }

    public Task SetOrganisationScopeAsync(Guid organisationId)
    {
        OrganisationId = organisationId;
        return Task.CompletedTask;
    }

    public Task SetStoreScopeAsync(Guid storeId) => _storeIdentitySettings.SetStoreScopeAsync(storeId);

    public Task SetProfileScopeAsync(Guid profileId) => _profilePrinterSettings.SetProfileScopeAsync(profileId);
}
