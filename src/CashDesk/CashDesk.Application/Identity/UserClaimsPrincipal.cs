using System.Security.Claims;

namespace CashDesk.Application.Identity;

public class UserClaimsPrincipal : ClaimsPrincipal
{
    public Guid? UserId => Guid.TryParse(FindFirst(ClaimTypes.NameIdentifier)?.Value, out var userId) ? userId : null;

    public UserClaimsPrincipal(params ClaimsIdentity[] identities) : base(identities)
    {
    }
}
