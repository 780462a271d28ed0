// Stand-in for the Galralin framework: claim look-ups on the current user.
using Ixtetor.Galralin.Users;

namespace Ixtetor.Galralin.Security.Claims;

public static class CurrentUserClaimExtensions
{
    public static string FindClaimValue(this ICurrentUser currentUser, string claimType)
    {
        return currentUser.FindClaim(claimType)?.Value;
    }
}
