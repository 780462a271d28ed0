/*
 * Option classes for the identity device feature. Each nested section is created eagerly, so a
 * default IdentityDeviceOptions has no null sections. DeviceActivationOptions and
 * DeviceMainOptions share the settings of DeviceTotpOptions and differ in the CodeTemplate their
 * constructors set.
 */
using System;
using System.Collections.Generic;

namespace Ixtetor.Galralin.IdentityDevice;

public class IdentityDeviceOptions
{
    public bool Required { get; set; } = true;

    public DeviceActivationOptions Activation { get; set; } = new DeviceActivationOptions();

    public DeviceMainOptions MainDevice { get; set; } = new DeviceMainOptions();

    public MyDeviceOptions MyDevice { get; set; } = new MyDeviceOptions();

    public IdentityDeviceValidationOptions Validation { get; set; } = new IdentityDeviceValidationOptions();

    public IdentityDeviceLockoutOptions Lockout { get; set; } = new IdentityDeviceLockoutOptions();
}


public class MyDeviceOptions
{
    public bool CanActivate { get; set; }
}

public class DeviceActivationOptions : DeviceTotpOptions
{

    public virtual bool DefaultActive { get; set; }

    public virtual bool CanDeactivateOthers { get; set; }

    public virtual bool CountingNotActive { get; set; }

    public DeviceActivationOptions()
    {
        // Overrides the base default "DeviceTotp", because the base field initializer runs before
        // this constructor body.
        CodeTemplate = "DeviceActivationCode";
    }
}


public class DeviceMainOptions : DeviceTotpOptions
{
    public DeviceMainOptions()
    {
        CodeTemplate = "DeviceMainChange";
    }
}
public class DeviceTotpOptions
{
    /// <summary>
    /// By default, requests are cached for two minutes, lifespans are five minutes and StaticOtp
    /// starts empty.
    /// </summary>
    public virtual bool Enabled { get; set; } = true;

    public virtual TimeSpan RequestCacheLifespan { get; set; } = TimeSpan.FromMinutes(2);

    public virtual TimeSpan Lifespan { get; set; } = TimeSpan.FromMinutes(5);

    public virtual string CodeTemplate { get; set; } = "DeviceTotp";

    public virtual IDictionary<string, string> StaticOtp { get; set; } = new Dictionary<string, string>();
}

public class IdentityDeviceValidationOptions
{
    /// <summary>
    /// DefaultIdentityDeviceValidator reads this: when it is false, device ids that fail decryption
    /// still go on to the field checks.
    /// </summary>
    public bool ValidateId { get; set; } = true;
}

public class IdentityDeviceLockoutOptions
{
    /// <summary>
    /// The defaults allow five failed attempts and a five-minute lockout.
    /// </summary>
    public bool AllowedForNewDevices { get; set; } = true;

    /// <summary>
    /// Gets or sets the limit for failed access attempts for a device before lockout.
    /// </summary>
    public int MaxFailedAccessAttempts { get; set; } = 5;

    /// <summary>
    /// Gets or sets the <see cref="TimeSpan"/> a user is locked out for when a lockout occurs.
    /// </summary>
    public TimeSpan DefaultLockoutTimeSpan { get; set; } = TimeSpan.FromMinutes(5.0);
}
