/*
 * Manages stored devices: activation and deactivation by Guid id, lookup by Guid or by user plus
 * string device id, and lockout state and failed-access counting, where the user id may be null.
 */
using System;
using System.Threading.Tasks;

namespace Ixtetor.Galralin.IdentityDevice.Devices
{
    public interface IIdentityDeviceManager
    {
        Task ActivateAsync(Guid userId, Guid deviceId);
        Task DeactivateAsync(Guid userId, Guid deviceId);

        Task<BasicDeviceInfo> GetAsync(Guid id);
        Task<BasicDeviceInfo> FindAsync(Guid id, bool activeOnly = true);
        Task<BasicDeviceInfo> FindAsync(Guid userId, string deviceId, bool activeOnly = true);

        Task<bool> IsLockedOutAsync(Guid? userId, string deviceId);
        Task<bool> SetLockoutEndDateAsync(Guid? userId, string deviceId, DateTimeOffset? lockoutEnd);
        Task AccessFailedAsync(Guid? userId, string deviceId);
    }
}
