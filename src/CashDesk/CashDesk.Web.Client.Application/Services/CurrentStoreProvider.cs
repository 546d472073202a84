/*
 * Resolves the store the signed-in user has selected by taking the user id from the current claims
 * principal and looking up that user's stored data. It yields null when there is no principal or
 * no user id.
 */
using CashDesk.Application.Client.Authorization;
using CashDesk.Application.Identity;
using Microsoft.Extensions.DependencyInjection;

namespace CashDesk.Web.Client.Application.Services;

[Binding(typeof(ICurrentStoreProvider), Lifetime = ServiceLifetime.Scoped)]
public class CurrentStoreProvider : ICurrentStoreProvider
{
    private readonly ICurrentClaimsPrincipal _currentClaimsPrincipal;
    private readonly IUserDataService _userDataService;

    public CurrentStoreProvider(ICurrentClaimsPrincipal currentClaimsPrincipal, IUserDataService userDataService)
    {
        _currentClaimsPrincipal = currentClaimsPrincipal;
        _userDataService = userDataService;
    }

    public async Task<Guid?> GetStoreIdAsync()
    {
        if (_currentClaimsPrincipal?.ClaimsPrincipal?.UserId is not null)
        {
            var userData = await _userDataService.GetUserDataAsync(_currentClaimsPrincipal.ClaimsPrincipal.UserId.Value);
            // This can itself be null when the user has not picked a store.
            return userData.SelectedStoreId;
        }
        return null;
    }
}
