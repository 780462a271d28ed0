/*
 * An IIdentityDeviceManager that does nothing: the finders return null, IsLockedOutAsync reports
 * false, SetLockoutEndDateAsync reports false, and the activation and access-failure methods
 * complete at once. GetAsync instead throws GalralinException on every call. The class holds no
 * state, which fits its singleton lifetime.
 */
using System;
using System.Threading.Tasks;
using Ixtetor.Galralin.DependencyInjection;

namespace Ixtetor.Galralin.IdentityDevice.Devices;

[Dependency(TryRegister = true)]
public class NullIdentityDeviceManager : IIdentityDeviceManager, ISingletonDependency
{
    public Task AccessFailedAsync(Guid? userId, string deviceId)
    {
        return Task.CompletedTask;
    }

    public Task ActivateAsync(Guid userId, Guid deviceId)
    {
        return Task.CompletedTask;
    }

    public Task DeactivateAsync(Guid userId, Guid deviceId)
    {
        return Task.CompletedTask;
    }
    public Task<BasicDeviceInfo> FindAsync(Guid id, bool activeOnly = true)
    {
        return Task.FromResult<BasicDeviceInfo>(null);
    }

    public Task<BasicDeviceInfo> FindAsync(Guid userId, string deviceId, bool activeOnly = true)
    {
        return Task.FromResult<BasicDeviceInfo>(null);
    }

    public Task<BasicDeviceInfo> GetAsync(Guid id)
    {
        throw new GalralinException("IdentityDeviceManager has not a real implementation.");
    }

    public Task<bool> IsLockedOutAsync(Guid? userId, string deviceId)
    {
        return Task.FromResult(false);
    }

    public Task<bool> SetLockoutEndDateAsync(Guid? userId, string deviceId, DateTimeOffset? lockoutEnd)
    {
        return Task.FromResult(false);
    }
}
