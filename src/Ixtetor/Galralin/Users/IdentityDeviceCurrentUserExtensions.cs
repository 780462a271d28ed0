/*
 * Reads the current user's device_id claim as a Guid and returns null when the claim is missing,
 * blank or not a valid Guid.
 */
using System;
using Ixtetor.Galralin.IdentityDevice;
using Ixtetor.Galralin.Security.Claims;

namespace Ixtetor.Galralin.Users;

public static class IdentityDeviceCurrentUserExtensions
{
    public static Guid? FindDeviceId(this ICurrentUser currentUser)
    {
        var claimValue = currentUser.FindClaimValue(GalralinIdentityDeviceClaimTypes.DeviceId);
        if (!claimValue.IsNullOrWhiteSpace() && Guid.TryParse(claimValue, out Guid deviceId))
        {
            return deviceId;
        }

        return null;
    }
}
