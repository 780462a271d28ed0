/*
 * GetId assumes a device is available; a null Id throws InvalidOperationException.
 */
using System;

namespace Ixtetor.Galralin.IdentityDevice.Devices;

public static class CurrentDeviceExtensions
{
    public static Guid GetId(this ICurrentDevice currentDevice)
    {
        return currentDevice.Id.Value;
    }
}
