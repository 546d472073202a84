/*
 * On login, points client settings at the configured organisation. If the signed-in user has a
 * selected store, it then points them at that store and lets the profile service verify or pick a
 * profile for it. Scopes are set in the order organisation, store, profile, so the profile is
 * settled last.
 */
using CashDesk.Application.Client.Authorization;
using CashDesk.Application.Events;
using CashDesk.Application.Identity;
using CashDesk.Web.Client.Application.Services;
using CashDesk.Web.Components.Settings;
using CashDesk.Web.Domain.Options;
using Microsoft.Extensions.DependencyInjection;

namespace CashDesk.Web.Client.Application.Settings;

[Binding(typeof(IEventHandler), Lifetime = ServiceLifetime.Scoped, BindingType = BindingTypes.Multiple)]
public class UpdateSettingScopesWhenLoggedInEventHandler : IEventHandler
{
    private readonly RemoteOrganisationOptions _remoteOrganisationOptions;
    private readonly IClientSettingsManager _clientSettingsManager;
    private readonly ICurrentClaimsPrincipal _currentClaimsPrincipal;
    private readonly IUserDataService _userDataService;
    private readonly IProfileService _profileService;

    public string RoutingPattern => ClientEventRoutingKeys.User.LoggedIn;

    public UpdateSettingScopesWhenLoggedInEventHandler(RemoteOrganisationOptions remoteOrganisationOptions, IClientSettingsManager clientSettingsManager, ICurrentClaimsPrincipal currentClaimsPrincipal, IUserDataService userDataService, IProfileService profileService)
    {
        _remoteOrganisationOptions = remoteOrganisationOptions;
        _clientSettingsManager = clientSettingsManager;
        _currentClaimsPrincipal = currentClaimsPrincipal;
        _userDataService = userDataService;
        _profileService = profileService;
    }

    public async Task HandleAsync(EventData eventData)
    {
        // The organisation scope is set even when no user id is known.
        await _clientSettingsManager.SetOrganisationScopeAsync(_remoteOrganisationOptions.OrganisationId);
        // Assumes the claims principal is present; only its user id is checked.
        if (_currentClaimsPrincipal.ClaimsPrincipal.UserId.HasValue)
        {
            var userData = await _userDataService.GetUserDataAsync(_currentClaimsPrincipal.ClaimsPrincipal.UserId.Value);
            // Without a selected store, neither the store scope nor the profile is touched.
            if (userData.SelectedStoreId.HasValue)
            {
                await _clientSettingsManager.SetStoreScopeAsync(userData.SelectedStoreId.Value);

                // Runs after the store scope is set. It may publish a profile-selected event that
                // rescopes settings again.
                await _profileService.VerifySelectedProfile(userData.SelectedStoreId.Value);
            }
        }
    }
}
