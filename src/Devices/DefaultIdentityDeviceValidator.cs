/*
 * Validates a DeviceInfo in stages and returns the errors found; an empty list means it passed.
 * Every rule failed here adds the same "device info missing" result, followed by whatever the
 * object validator reports. Options are read once at construction.
 */
using System;
using Microsoft.Extensions.Options;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Ixtetor.Galralin.Data;
using Ixtetor.Galralin.DependencyInjection;
using Ixtetor.Galralin.IdentityDevice.Encryption;
using Ixtetor.Galralin.Validation;

namespace Ixtetor.Galralin.IdentityDevice.Devices;

[Dependency(TryRegister = true)]
public class DefaultIdentityDeviceValidator : IIdentityDeviceValidator, ITransientDependency
{
    private readonly IObjectValidator _objectValidator;
    private readonly IIdentityDeviceEncryptionService encryptionService;
    private readonly IIdentityDeviceOldIdFixer oldIdFixer;
    private readonly IdentityDeviceOptions options;

    public DefaultIdentityDeviceValidator(IObjectValidator objectValidator, IIdentityDeviceEncryptionService encryptionService, IIdentityDeviceOldIdFixer oldIdFixer, IOptionsMonitor<IdentityDeviceOptions> options)
    {
        _objectValidator = objectValidator;
        this.encryptionService = encryptionService;
        this.oldIdFixer = oldIdFixer;
        this.options = options.CurrentValue;
    }

    public virtual async Task<List<ValidationResult>> GetErrorsAsync(DeviceInfo device, bool full = true)
    {
        // One shared instance is reused, so AddIfNotContains never adds it twice.
        var deviceValidationResult = new ValidationResult("device info missing", new[] { "device" });
        var errors = new List<ValidationResult>();
        if (device == null)
        {
            errors.Add(deviceValidationResult);
            return errors;
        }

        // Short ids stop validation at once. For example, a 5-character id returns a single error
        // and no decryption is tried.
        if (device.Id.IsNullOrWhiteSpace() || device.Id.Length < DeviceConsts.DeviceIdMinLength)
        {
            errors.AddIfNotContains(deviceValidationResult);
            return errors;
        }
        // An id that cannot be decrypted fails only while Validation.ValidateId is on. With it
        // off, validation goes on to the field checks.
        if (!encryptionService.TryDecrypt(device.Id, out _))
        {
            if (options.Validation.ValidateId)
            {
                errors.AddIfNotContains(deviceValidationResult);
                return errors;
            }
        }
        else if (!(device.GetProperty("OldId") as string).IsNullOrWhiteSpace())
        {
            // A decryptable id that carries an OldId extra property goes to the fixer, and the
            // method returns with no errors, skipping the field and object checks.
            await oldIdFixer.FixAsync(device);
            return errors;
        }

        // When full is false, the name, OS and model are not checked.
        if (full && (
            device.Name.IsNullOrWhiteSpace() || device.Name.Length < DeviceConsts.NameMinLength
            || device.Os.IsNullOrWhiteSpace() || device.Os.Length < DeviceConsts.OsMinLength
            || device.Model.IsNullOrWhiteSpace() || device.Model.Length < DeviceConsts.ModelMinLength
            ))
        {
            errors.AddIfNotContains(deviceValidationResult);
        }

        errors.AddRange(await _objectValidator.GetErrorsAsync(device, "device", false));
        return errors;
    }
}
