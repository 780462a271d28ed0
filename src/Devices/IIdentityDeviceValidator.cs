/*
 * Returns a list of ValidationResult errors for a DeviceInfo, with a full flag that defaults to
 * true.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;

namespace Ixtetor.Galralin.IdentityDevice.Devices
{
    public interface IIdentityDeviceValidator
    {
        Task<List<ValidationResult>> GetErrorsAsync(DeviceInfo device, bool full = true);
    }
}
