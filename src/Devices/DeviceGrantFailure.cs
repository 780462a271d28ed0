/*
 * Reasons a device grant can fail; the values are explicit, so an int cast yields them.
 */
namespace Ixtetor.Galralin.IdentityDevice.Devices;

public enum DeviceGrantFailure
{
    Unknown = 500,
    DeviceNotAllowed = 403,
    DeviceNotFound = 404
}
