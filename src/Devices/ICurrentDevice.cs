/*
 * Read-only view of the current device's identity and descriptive fields, where Change returns an
 * IDisposable so a replacement can be scoped.
 */
using System;

namespace Ixtetor.Galralin.IdentityDevice.Devices
{
    public interface ICurrentDevice
    {
        bool IsAvailable { get; }

        Guid? Id { get; }
        string Name { get; }
        string Os { get; }
        string Model { get; }

        DeviceType? Type { get; }

        IDisposable Change(BasicDeviceInfo device = null);
    }
}
