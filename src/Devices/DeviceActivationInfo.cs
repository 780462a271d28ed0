/*
 * Pairs an activation id with a reference string.
 */
using System;

namespace Ixtetor.Galralin.IdentityDevice.Devices;

public class DeviceActivationInfo
{
    public virtual Guid ActivationId { get; set; }

    public virtual string RefId { get; set; }
}
