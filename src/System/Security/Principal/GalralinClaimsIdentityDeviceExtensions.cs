/*
 * Reads the device_id claim as a Guid from a ClaimsPrincipal or an IIdentity, and returns null
 * when the claim is missing, blank or does not parse. Both methods reject a null argument through
 * Check.NotNull. Only the first matching claim is examined, so a later valid one is ignored.
 */
using System.Linq;
using Ixtetor.Galralin;
using Ixtetor.Galralin.IdentityDevice;

namespace System.Security.Principal;

public static class GalralinClaimsIdentityDeviceExtensions
{
    public static Guid? FindDeviceId(this System.Security.Claims.ClaimsPrincipal principal)
    {
        Check.NotNull(principal, nameof(principal));
        var result = principal.Claims?.FirstOrDefault(c => c.Type == GalralinIdentityDeviceClaimTypes.DeviceId);
        if (result == null || result.Value.IsNullOrWhiteSpace())
        {
            return null;
        }
        if (Guid.TryParse(result.Value, out Guid deviceId))
        {
            return deviceId;
        }
        return null;
    }
    public static Guid? FindDeviceId(this IIdentity identity)
    {
        Check.NotNull(identity, nameof(identity));
        // An identity that is not a ClaimsIdentity has no claims to read here and yields null.
        var result = (identity as System.Security.Claims.ClaimsIdentity)?.Claims?.FirstOrDefault(c => c.Type == GalralinIdentityDeviceClaimTypes.DeviceId);
        if (result == null || result.Value.IsNullOrWhiteSpace())
        {
            return null;
        }
        if (Guid.TryParse(result.Value, out Guid deviceId))
        {
            return deviceId;
        }
        return null;
    }
}
