/*
 * Activation workflow in which RegisterAsync returns activation info for a user's device. The
 * device is then accepted with a code, either by user and device id or by reference id, or it is
 * rejected.
 */
using System;
using System.Threading.Tasks;

namespace Ixtetor.Galralin.IdentityDevice.Devices
{
    public interface IIdentityDeviceActivationManager
    {
        Task<DeviceActivationInfo> RegisterAsync(Guid userId, DeviceInfo device);
        Task<BasicDeviceInfo> AcceptAsync(Guid userId, string deviceId, string code, bool deactivateOthers = false);
        Task<BasicDeviceInfo> AcceptByRefIdAsync(string refId, string code, string deviceId = null, bool deactivateOthers = false);

        Task RejectAsync(Guid userId, string deviceId);
    }
}
