/*
 * A read-only view of the calling client's device id, address, device details and location.
 */
namespace Ixtetor.Galralin.IdentityDevice.DeviceClientInfo;

public interface IDeviceClientInfoProvider
{
    string DeviceId { get; }
    string IpAddress { get; }
    string DeviceInfo { get; }
    string LocationInfo { get; }
}
