/*
 * Checks whether a user's device is granted, optionally updating last access, which is on by
 * default.
 */
using System;
using System.Threading.Tasks;

namespace Ixtetor.Galralin.IdentityDevice.Devices
{
    public interface IIdentityDeviceChecker
    {
        Task<DeviceGrantResult> IsGrantedAsync(Guid userId, string deviceId, bool updateLastAccess = true);
    }
}
