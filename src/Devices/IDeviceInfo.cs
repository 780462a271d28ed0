/*
 * Mutable device description with a string Id, extra properties through IHasExtraProperties, and
 * self-validation through IValidatableObject.
 */
using System.ComponentModel.DataAnnotations;
using Ixtetor.Galralin.Data;

namespace Ixtetor.Galralin.IdentityDevice.Devices
{
    public interface IDeviceInfo : IHasExtraProperties, IValidatableObject
    {
        string Id { get; set; }
        string Model { get; set; }
        string Name { get; set; }
        string Os { get; set; }
        string OtherInfo { get; set; }
        DeviceType Type { get; set; }
    }
}
