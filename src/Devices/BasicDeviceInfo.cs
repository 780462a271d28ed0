/*
 * An immutable snapshot of a device: every property is set once by the constructor, any of them
 * may be null, and only id has no default. Clone makes a memberwise copy. Because the members are
 * strings and nullable values, the copy shares no mutable state with the original; CurrentDevice
 * stores such a clone in the accessor.
 */
using System;

namespace Ixtetor.Galralin.IdentityDevice.Devices;

[Serializable]
public class BasicDeviceInfo
{
    public Guid? Id { get; }

    public string Name { get; }

    public string Os { get; }

    public string Model { get; }

    public DeviceType? Type { get; }

    public bool? IsActive { get; }

    public bool? IsMain { get; }

    public DateTime? CreationTime { get; }

    public BasicDeviceInfo(
        Guid? id,
        string name = null,
        string os = null,
        string model = null,
        DeviceType? type = null,
        bool? isActive = null,
        bool? isMain = null,
        DateTime? creationTime = null
        )
    {
        Id = id;
        Name = name;
        Os = os;
        Model = model;
        Type = type;
        IsActive = isActive;
        IsMain = isMain;
        CreationTime = creationTime;
    }

    public BasicDeviceInfo Clone()
    {
        return (BasicDeviceInfo)this.MemberwiseClone();
    }
}
