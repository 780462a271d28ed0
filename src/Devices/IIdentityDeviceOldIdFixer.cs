/*
 * Single asynchronous operation, FixAsync, applied to a DeviceInfo with no return value.
 */
using System.Threading.Tasks;

namespace Ixtetor.Galralin.IdentityDevice.Devices
{
    public interface IIdentityDeviceOldIdFixer
    {
        Task FixAsync(DeviceInfo device);
    }
}
