// Stand-in for the Galralin framework: the user of the current request, answered from a ClaimsPrincipal.
using System.Security.Claims;

namespace Ixtetor.Galralin.Users;

public interface ICurrentUser
{
    Claim FindClaim(string claimType);
}

public class CurrentUser : ICurrentUser
{
    private readonly ClaimsPrincipal _principal;

    public CurrentUser(ClaimsPrincipal principal)
    {
        _principal = principal;
    }

    public Claim FindClaim(string claimType)
    {
        return _principal?.FindFirst(claimType);
    }
}
