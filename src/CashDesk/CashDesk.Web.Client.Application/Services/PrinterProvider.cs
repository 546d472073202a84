/*
 * Works out which printers to use for the current user's store. The customer printer id comes from
 * profile-scoped settings, and the kitchen and label printer ids come from store-scoped settings.
 * Each lookup first resolves the store, then sets the scope on the matching settings object before
 * reading the id, so the value read depends on that scope call having completed.
 */
using CashDesk.Application.Caching;
using CashDesk.Web.Clients;
using CashDesk.Web.Components.States;
using CashDesk.Web.Domain.Models.Resources;
using CashDesk.Web.Domain.Settings;
using CashDesk.Web.Domain.Settings.Profile;
using Microsoft.Extensions.DependencyInjection;

namespace CashDesk.Web.Client.Application.Services;

[Binding(typeof(IPrinterProvider), Lifetime = ServiceLifetime.Scoped)]
internal class PrinterProvider : IPrinterProvider
{
    private readonly IWebApiClient               _webApiClient;
    private readonly ICache                      _cache;
    private readonly ICurrentStoreProvider       _currentStoreProvider;
    private readonly IEnvironmentState           _environmentState;
    private readonly IProfilePrinterSettings     _profilePrinterSettings;
    private readonly IStoreIdentitySettings      _storeIdentitySettings;

    public PrinterProvider(IWebApiClient webApiClient, ICache cache, ICurrentStoreProvider currentStoreProvider, IEnvironmentState environmentState, IProfilePrinterSettings profilePrinterSettings, IStoreIdentitySettings storeIdentitySettings)
    {
        _webApiClient            = webApiClient;
        _cache                    = cache;
        _currentStoreProvider    = currentStoreProvider;
        _environmentState        = environmentState;
        _profilePrinterSettings = profilePrinterSettings;
        _storeIdentitySettings  = storeIdentitySettings;
    }

    public async Task<IEnumerable<Profile>?> GetProfilesAsync(Guid storeId)
    {
        // Profiles are cached per store for five minutes. On a failed API call the factory yields
        // null.
        return await _cache.GetOrCreateAsync($"PrinterProvider_profiles_{storeId}", async options =>
        {
            options.AbsoluteExpirationRelativeToNow = TimeSpan.FromMinutes(5);

            var result = await _webApiClient.Stores.Profiles.GetAsync(storeId);
            if (result.Success)
                return result.Content;
            return null;
        });
    }

    public async Task<Guid?> GetSelectedCustomerPrinterIdAsync()
    {
        var storeId = await _currentStoreProvider.GetStoreIdAsync();
        if (storeId.IsNullOrEmpty())
            return null;

        // Profiles are fetched before the environment check, although only the default-profile
        // fallback uses them.
        var profiles = await GetProfilesAsync(storeId.Value);
        // A profile chosen in the environment state takes precedence over the store default,
        // whether or not it appears in the fetched list.
        var selectedProfile = _environmentState.ProfileId;

        if (selectedProfile.IsNotNullOrEmpty())
        {
            await _profilePrinterSettings.SetProfileScopeAsync(selectedProfile.Value);
            return _profilePrinterSettings.SelectedCustomerPrinterId;
        }

        // When no profile is chosen, the first profile flagged as default is used, provided the
        // fetch succeeded.
        var defaultProfile = profiles?.Where(p => p.IsDefault).FirstOrDefault();
        if (defaultProfile is not null)
        {
            await _profilePrinterSettings.SetProfileScopeAsync(defaultProfile.Id);
            return _profilePrinterSettings.SelectedCustomerPrinterId;
        }
        return null;
    }

    public async Task<Guid?> GetSelectedKitchenPrinterIdAsync()
    {
        var storeId = await _currentStoreProvider.GetStoreIdAsync();
        if (storeId.IsNullOrEmpty())
            return null;

        // The store scope must be set before the read, because the id returned next comes from
        // whatever scope is active.
        await _storeIdentitySettings.SetStoreScopeAsync(storeId.Value);

        return _storeIdentitySettings.SelectedKitchenPrinterId;
    }

    public async Task<Guid?> GetSelectedLabelPrinterIdAsync()
    {
        var storeId = await _currentStoreProvider.GetStoreIdAsync();
        if (storeId.IsNullOrEmpty())
            return null;

        await _storeIdentitySettings.SetStoreScopeAsync(storeId.Value);

        return _storeIdentitySettings.SelectedLabelReceiptPrinterId;
    }
}
