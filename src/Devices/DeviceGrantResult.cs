/*
 * Describes the outcome of a device grant and maps it to a security-log action name; results come
 * only from static factories because the constructor is private. Success and IsActive(true, id)
 * keep Required true and carry the id. NotRequired succeeds with Required false and no id. The
 * Failed variants and IsActive(false, id) leave Succeeded false and set Failure.
 */
using System;

namespace Ixtetor.Galralin.IdentityDevice.Devices;

public class DeviceGrantResult
{
    public bool Required { get; private set; } = true;

    private DeviceGrantResult()
    {
    }

    public Guid? Id { get; private set; }

    public bool Succeeded { get; private set; }

    public DeviceGrantFailure? Failure { get; private set; }

    public static DeviceGrantResult Success(Guid? id)
    {
        return new DeviceGrantResult
        {
            Succeeded = true,
            Id = id
        };
    }

    public static DeviceGrantResult NotRequired()
    {
        return new DeviceGrantResult
        {
            Succeeded = true,
            Required = false
        };
    }

    public static DeviceGrantResult Failed(DeviceGrantFailure failure)
    {
        return new DeviceGrantResult
        {
            Failure = failure
        };
    }

    public static DeviceGrantResult Failed()
    {
        return new DeviceGrantResult
        {
            Failure = DeviceGrantFailure.Unknown
        };
    }
    public static DeviceGrantResult IsActive(bool value, Guid? id)
    {
        if (!value)
        {
            return DeviceGrantResult.Failed(DeviceGrantFailure.DeviceNotAllowed);
        }
        return DeviceGrantResult.Success(id);
    }
}


public static class DeviceGrantResultExtensions
{
    public static string ToIdentitySecurityLogAction(this DeviceGrantResult result)
    {
        if (result.Succeeded)
        {
            return IdentityDeviceSecurityLogActionConsts.DeviceGrantSucceeded;
        }
        // Unlisted Failure values fall to the last arm; for example, (DeviceGrantFailure)401 gives
        // "DeviceGrantFailUnknown,401". The action strings are read at call time from settable
        // static properties.
        return result.Failure switch
        {
            DeviceGrantFailure.DeviceNotAllowed => IdentityDeviceSecurityLogActionConsts.DeviceNotAllowed,
            DeviceGrantFailure.DeviceNotFound => IdentityDeviceSecurityLogActionConsts.DeviceNotFound,
            DeviceGrantFailure.Unknown => IdentityDeviceSecurityLogActionConsts.DeviceGrantFailUnknown,
            _ => $"{IdentityDeviceSecurityLogActionConsts.DeviceGrantFailUnknown},{result.Failure}"
        };
    }
}
