/*
 * Makes sure the environment has a usable profile for a store. A chosen profile is checked against
 * the store's profiles through the organisation's web API client. When no profile is chosen, or
 * the check fails, the store's default profile is selected, or the first profile if none is
 * flagged default. Selecting a profile sets the environment state, rescopes client settings and
 * publishes a profile-selected event.
 */
using CashDesk.Application.Events;
using CashDesk.Web.Clients;
using CashDesk.Web.Components.Settings;
using CashDesk.Web.Components.States;
using CashDesk.Web.Domain.Options;

namespace CashDesk.Web.Client.Application.Services;

[Binding(typeof(IProfileService))]
public class ProfileService : IProfileService
{
    private readonly RemoteOrganisationOptions _remoteOrganisationOptions;
    private readonly IClientSettingsManager    _clientSettingsManager;
    private readonly IEnvironmentState         _environmentState;
    private readonly IWebApiClientProvider     _webApiClientProvider;
    private readonly IEventService       _eventService;

    public ProfileService(IEnvironmentState environmentState, RemoteOrganisationOptions remoteOrganisationOptions, IWebApiClientProvider webApiClientProvider, IClientSettingsManager clientSettingsManager, IEventService eventService)
    {
        _environmentState        = environmentState;
        _remoteOrganisationOptions = remoteOrganisationOptions;
        _webApiClientProvider    = webApiClientProvider;
        _clientSettingsManager    = clientSettingsManager;
        _eventService       = eventService;
    }

    public async Task VerifySelectedProfile(Guid storeId)
    {
        var selectedProfileId = _environmentState.ProfileId;
        if (!selectedProfileId.HasValue)
        {
            await SelectDefaultProfileForStore(storeId);
            return;
        }

        var client  = await _webApiClientProvider.GetWebApiClientAsync(_remoteOrganisationOptions.OrganisationId);
        var profile = await client.Stores.Profiles.GetAsync(storeId, selectedProfileId.Value);

        // A missing or unknown profile id falls back to the default. A valid id only rescopes
        // settings and publishes no event.
        if (!profile.Success || profile.Content.IsNull())
        {
            await SelectDefaultProfileForStore(storeId);
        }
        else
        {
            await _clientSettingsManager.SetProfileScopeAsync(selectedProfileId.Value);
        }
    }

    private async Task SelectDefaultProfileForStore(Guid storeId)
    {
        var client   = await _webApiClientProvider.GetWebApiClientAsync(_remoteOrganisationOptions.OrganisationId);
        var profiles = await client.Stores.Profiles.GetAsync(storeId);
        // When the call fails or the store has no profiles, the current selection is left
        // untouched.
        if (profiles.Success && profiles.Content.Any())
        {
            var defaultProfile = profiles.Content.FirstOrDefault(x => x.IsDefault);
            if (defaultProfile.IsNull())
            {
                // If the store has profiles but none is flagged default, the first one returned is
                // used.
                defaultProfile = profiles.Content.First();
            }
            _environmentState.ProfileId = defaultProfile.Id;
            await _clientSettingsManager.SetProfileScopeAsync(defaultProfile.Id);
            // UpdateProfileIdForSettingScopeWhenNewProfileIsSelectedEventHandler reacts to this
            // event by setting the same profile scope again.
            _eventService.Publish(ClientEventRoutingKeys.User.Profile.Selected, defaultProfile.Id);
        }
    }
}
