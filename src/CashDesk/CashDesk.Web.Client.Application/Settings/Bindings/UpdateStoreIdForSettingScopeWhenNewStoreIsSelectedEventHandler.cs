/*
 * When a store is selected, sets the client settings scope to the configured organisation and then
 * to the store id carried by the event.
 */
using CashDesk.Application.Events;
using CashDesk.Web.Components.Settings;
using CashDesk.Web.Domain.Options;
using Microsoft.Extensions.DependencyInjection;

namespace CashDesk.Web.Client.Application.Settings;

[Binding(typeof(IEventHandler), Lifetime = ServiceLifetime.Scoped, BindingType = BindingTypes.Multiple)]
public class UpdateStoreIdForSettingScopeWhenNewStoreIsSelectedEventHandler : IEventHandler
{
    private readonly RemoteOrganisationOptions _remoteOrganisationOptions;
    private readonly IClientSettingsManager _clientSettingsManager;

    public string RoutingPattern => ClientEventRoutingKeys.User.Store.Selected;

    public UpdateStoreIdForSettingScopeWhenNewStoreIsSelectedEventHandler(RemoteOrganisationOptions remoteOrganisationOptions, IClientSettingsManager clientSettingsManager)
    {
        _remoteOrganisationOptions = remoteOrganisationOptions;
        _clientSettingsManager = clientSettingsManager;
    }

    public async Task HandleAsync(EventData eventData)
    {
        // The organisation scope is applied before the store scope, in the same order the login
        // handler uses.
        await _clientSettingsManager.SetOrganisationScopeAsync(_remoteOrganisationOptions.OrganisationId);
        // The event content must be the store id as a Guid. The profile is not re-verified here.
        var storeId = eventData.GetContent<Guid>();
        await _clientSettingsManager.SetStoreScopeAsync(storeId);
    }
}
