/*
 * Holds length limits for device fields, with DeviceIdMinLength used by the validator, and a sort
 * expression. GetDefaultSorting(true) gives "Device.CreationTime desc" and false gives
 * "CreationTime desc".
 */
namespace Ixtetor.Galralin.IdentityDevice.Devices;

public static class DeviceConsts
{
    private const string DefaultSorting = "{0}CreationTime desc";

    public const int DeviceIdMinLength = 10;
    public const int DeviceIdMaxLength = 512;
    public const int NameMinLength = 1;
    public const int NameMaxLength = 64;
    public const int OsMinLength = 1;
    public const int OsMaxLength = 64;
    public const int ModelMinLength = 1;
    public const int ModelMaxLength = 128;

    public static string GetDefaultSorting(bool withEntityName)
    {
        return string.Format(DefaultSorting, withEntityName ? "Device." : string.Empty);
    }
}
