/*
 * Device platforms with explicit spaced values; Unknown is zero and is the default.
 */
namespace Ixtetor.Galralin.IdentityDevice.Devices;

public enum DeviceType
{
    Unknown = 0,
    Windows = 5,
    Linux = 10,
    Mac = 15,
    Android = 20,
    iOS = 25,
    Web = 30
}
