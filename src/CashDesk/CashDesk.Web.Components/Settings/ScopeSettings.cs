using System.Runtime.CompilerServices;
using CashDesk.Web.Clients;

namespace CashDesk.Web.Components.Settings;

public abstract class ScopeSettings
{
    private readonly IWebApiClient      _webApiClient;
    private Dictionary<string, Guid?>   _values = new();

    protected ScopeSettings(IWebApiClient webApiClient)
    {
        _webApiClient = webApiClient;
    }

    protected async Task SetScopeAsync(Guid scopeId)
    {
        var result = await _webApiClient.Settings.GetAsync(scopeId);
        _values = result.Success ? result.Content : new();
    }

    protected Guid? GetValue([CallerMemberName] string name = "") => _values.GetValueOrDefault(name);
}
