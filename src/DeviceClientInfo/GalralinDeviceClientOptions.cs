/*
 * Holds the header names for the device id and location, bound from Identity:Device:ClientInfo by
 * the module. Each getter falls back to its built-in default when the configured name is null,
 * empty or whitespace. For example, a configured "  " still yields x-device-id.
 */
namespace Ixtetor.Galralin.IdentityDevice.DeviceClientInfo;

public class GalralinDeviceClientOptions
{
    public const string DefaultDeviceIdHeaderName = "x-device-id";
    public string DeviceIdHeaderName { get; set; } = DefaultDeviceIdHeaderName;

    public const string DefaultLocationHeaderName = "x-galralin-loc";
    public string LocationHeaderName { get; set; } = DefaultLocationHeaderName;
    public string GetDeviceIdHeaderNameOrDefault()
    {
        if (!string.IsNullOrWhiteSpace(DeviceIdHeaderName))
            return DeviceIdHeaderName;
        return DefaultDeviceIdHeaderName;
    }
    public string GetLocationHeaderNameOrDefault()
    {
        if (!string.IsNullOrWhiteSpace(LocationHeaderName))
            return LocationHeaderName;
        return DefaultLocationHeaderName;
    }
}
