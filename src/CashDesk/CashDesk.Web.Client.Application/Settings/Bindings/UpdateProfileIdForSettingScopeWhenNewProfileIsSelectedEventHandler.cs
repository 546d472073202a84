/*
 * Event handler that rescopes client settings to a newly selected profile each time a
 * profile-selected event is published.
 */
using CashDesk.Application.Events;
using CashDesk.Web.Components.Settings;
using Microsoft.Extensions.DependencyInjection;

namespace CashDesk.Web.Client.Application.Settings;

/// <summary>
/// Registered with scoped lifetime as one of several event handler bindings.
/// </summary>
[Binding(typeof(IEventHandler), Lifetime = ServiceLifetime.Scoped, BindingType = BindingTypes.Multiple)]
public class UpdateProfileIdForSettingScopeWhenNewProfileIsSelectedEventHandler : IEventHandler
{
    private readonly IClientSettingsManager _clientSettingsManager;

    public string RoutingPattern => ClientEventRoutingKeys.User.Profile.Selected;

    public UpdateProfileIdForSettingScopeWhenNewProfileIsSelectedEventHandler(IClientSettingsManager clientSettingsManager)
    {
        _clientSettingsManager = clientSettingsManager;
    }

    public async Task HandleAsync(EventData eventData)
    {
        // The event content must be the profile id as a Guid, which is how ProfileService
        // publishes it.
        var profileId = eventData.GetContent<Guid>();
        await _clientSettingsManager.SetProfileScopeAsync(profileId);
    }
}
