/*
 * States of a device activation; Pending, with value zero, is the default.
 */
namespace Ixtetor.Galralin.IdentityDevice.Devices;

public enum DeviceActivationStatus
{
    Pending,
    Accepted,
    Rejected
}
