/*
 * Exposes the ambient device held by ICurrentDeviceAccessor and lets callers replace it for a
 * scope. Each property reads the accessor on every access, so it reflects whatever Change last set
 * in the current async flow. IsAvailable is true only when that device has an Id.
 */
using System;
using Ixtetor.Galralin.DependencyInjection;

namespace Ixtetor.Galralin.IdentityDevice.Devices;

public class CurrentDevice : ICurrentDevice, ITransientDependency
{
    private readonly ICurrentDeviceAccessor _currentDeviceAccessor;

    public virtual bool IsAvailable => Id.HasValue;

    public virtual Guid? Id => _currentDeviceAccessor.Current?.Id;
    public string Name => _currentDeviceAccessor.Current?.Name;
    public string Os => _currentDeviceAccessor.Current?.Os;
    public string Model => _currentDeviceAccessor.Current?.Model;
    public DeviceType? Type => _currentDeviceAccessor.Current?.Type;

    public CurrentDevice(ICurrentDeviceAccessor currentDeviceAccessor)
    {
        _currentDeviceAccessor = currentDeviceAccessor;
    }

    public IDisposable Change(BasicDeviceInfo device = null)
    {
        return SetCurrent(device);
    }

    /// <summary>
    /// Captures the previous value before replacing it and passes it to the disposable as tuple
    /// state, so disposing writes it back. Nested Change calls unwind like a stack when they are
    /// disposed in reverse order. Passing null clears the device, which makes IsAvailable false
    /// until disposal.
    /// </summary>
    private IDisposable SetCurrent(BasicDeviceInfo device = null)
    {
        var parentScope = _currentDeviceAccessor.Current;
        _currentDeviceAccessor.Current = device?.Clone();
        return new DisposeAction<(ICurrentDeviceAccessor accessor, BasicDeviceInfo parentDevice)>(static (state) =>
        {
            var (accessor, parentDevice) = state;
            accessor.Current = parentDevice;
        }, (_currentDeviceAccessor, parentScope));
    }
}
