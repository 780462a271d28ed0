/*
 * Settable holder for the current BasicDeviceInfo, which other components read and replace.
 */
namespace Ixtetor.Galralin.IdentityDevice.Devices
{
    public interface ICurrentDeviceAccessor
    {
        BasicDeviceInfo Current { get; set; }
    }
}
