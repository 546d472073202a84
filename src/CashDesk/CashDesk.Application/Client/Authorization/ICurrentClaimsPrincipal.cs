using CashDesk.Application.Identity;

namespace CashDesk.Application.Client.Authorization;

public interface ICurrentClaimsPrincipal
{
    UserClaimsPrincipal ClaimsPrincipal { get; set; }
}
