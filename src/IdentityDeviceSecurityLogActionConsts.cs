/*
 * Security-log action names kept in settable static properties, so they can be replaced at
 * runtime. DeviceGrantResultExtensions reads them on each call.
 */
namespace Ixtetor.Galralin.IdentityDevice;

public class IdentityDeviceSecurityLogActionConsts
{
    public static string DeviceGrantSucceeded { get; set; } = "DeviceGrantSucceeded";

    public static string DeviceGrantFailUnknown { get; set; } = "DeviceGrantFailUnknown";

    public static string DeviceNotAllowed { get; set; } = "DeviceNotAllowed";

    public static string DeviceNotFound { get; set; } = "DeviceNotFound";
}
