/*
 * Declares the contracts module type and the feature's shared string constants. These are error
 * codes under the Ixtetor.IdentityDevice prefix, which the abstractions module maps to its
 * localization resource, plus claim type names and cross-cutting concern names.
 */
using Ixtetor.Galralin.Modularity;

namespace Ixtetor.Galralin.IdentityDevice;

public class GalralinIdentityDeviceContractsModule : GalralinModule
{
}

public static class GalralinIdentityDeviceErrorCodes
{
    public const string DeviceRequired = "Ixtetor.IdentityDevice:010001";

    public const string ActiveDeviceRequired = "Ixtetor.IdentityDevice:010002";

    public const string MainDeviceRequired = "Ixtetor.IdentityDevice:010003";

    public const string MinAgeDeviceRequired = "Ixtetor.IdentityDevice:010004";
}
public static class GalralinIdentityDeviceClaimTypes
{
    public const string DeviceId = "device_id";

    /// <summary>
    /// Device Coordinates.
    /// </summary>
    public const string GeoLocation = "geoloc";
}
public static class GalralinIdentityDeviceCrossCuttingConcerns
{
    public const string DeviceChecking = "DeviceChecking";

    public const string CurrentDevice = "CurrentDevice";
}
