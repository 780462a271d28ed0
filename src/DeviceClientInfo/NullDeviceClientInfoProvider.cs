/*
 * Implements the provider with settable properties that start null. The module registers it as the
 * singleton default.
 */
namespace Ixtetor.Galralin.IdentityDevice.DeviceClientInfo;

public class NullDeviceClientInfoProvider : IDeviceClientInfoProvider
{
    public string DeviceId { get; set; }
    public string IpAddress { get; set; }
    public string DeviceInfo { get; set; }
    public string LocationInfo { get; set; }
}
