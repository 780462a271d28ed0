/*
 * A mutable device description checked by the identity device validator. As an ExtensibleObject it
 * can carry extra properties, such as the OldId that the validator reads.
 */
using System;
using Ixtetor.Galralin.ObjectExtending;

namespace Ixtetor.Galralin.IdentityDevice.Devices;

[Serializable]
public class DeviceInfo : ExtensibleObject, IDeviceInfo
{
    public string Id { get; set; }
    public string Name { get; set; }
    public string Os { get; set; }
    public string Model { get; set; }
    public DeviceType Type { get; set; }
    public string OtherInfo { get; set; }
    public string ApnToken { get; set; }
}
