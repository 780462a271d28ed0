/*
 * Purpose names and the device-id claim name; Claims.DeviceId has the same value as
 * GalralinIdentityDeviceClaimTypes.DeviceId.
 */
namespace Ixtetor.Galralin.IdentityDevice;

public static class IdentityDeviceConsts
{
    public const string DeviceActivationPurposeName = "DeviceActivation";
    public const string DeviceMainChangePurposeName = "DeviceDeviceMainChange";
    public static class Claims
    {
        public const string DeviceId = "device_id";
    }
}
