using CashDesk.Application.Identity;
using Microsoft.Extensions.DependencyInjection;

namespace CashDesk.Application.Client.Authorization;

[Binding(typeof(ICurrentClaimsPrincipal), Lifetime = ServiceLifetime.Scoped)]
public class CurrentClaimsPrincipal : ICurrentClaimsPrincipal
{
    public UserClaimsPrincipal ClaimsPrincipal { get; set; } = new();
}
