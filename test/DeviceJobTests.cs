/*
 * xUnit tests of the device features of IdentityDeviceAbstractionsModule, most of them building
 * their own container through ModuleHost.Load. They cover the id encryption round trip and its
 * failures, the validator's single combined error and its option to skip the id check, and devices
 * with an OldId extra property going to IIdentityDeviceOldIdFixer. They also cover nested changes
 * of the current device, the mapping of grant results to security log actions, reading the
 * device_id claim, and default sorting.
 */
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Security.Principal;
using System.Threading.Tasks;
using Ixtetor.Galralin.IdentityDevice.Devices;
using Ixtetor.Galralin.IdentityDevice.Encryption;
using Ixtetor.Galralin.Users;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Ixtetor.Galralin.IdentityDevice.Tests;

public class DeviceJobTests
{
    /// <summary>
    /// Test double that keeps every device passed to FixAsync, in call order, so a test can check
    /// which devices reached the fixer and how often.
    /// </summary>
    private class RecordingOldIdFixer : IIdentityDeviceOldIdFixer
    {
        public List<DeviceInfo> Fixed { get; } = new List<DeviceInfo>();

        public Task FixAsync(DeviceInfo device)
        {
            Fixed.Add(device);
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Builds a device the tests expect to pass validation: all four fields are set, and the id is
    /// a new GUID encrypted by the module's own encryption service.
    /// </summary>
    private static DeviceInfo CompleteDevice(IIdentityDeviceEncryptionService encryptionService)
    {
        return new DeviceInfo { Id = encryptionService.Encrypt(Guid.NewGuid().ToString()), Name = "Pixel", Os = "Android", Model = "Pixel 8" };
    }

    [Fact]
    public void Encrypted_device_id_decrypts_back()
    {
        using var provider = ModuleHost.Load();
        var encryptionService = provider.GetRequiredService<IIdentityDeviceEncryptionService>();

        Assert.Equal("device text", encryptionService.Decrypt(encryptionService.Encrypt("device text")));
    }

    [Fact]
    public void TryDecrypt_fails_for_empty_text_and_for_text_of_another_key()
    {
        using var provider = ModuleHost.Load();
        var encryptionService = provider.GetRequiredService<IIdentityDeviceEncryptionService>();

        // Both an empty string and a cipher text made with another 32-character key are expected
        // to make TryDecrypt return false rather than throw, with the out value left null.
        Assert.False(encryptionService.TryDecrypt("", out _));
        Assert.False(encryptionService.TryDecrypt(ModuleHost.EncryptWith("other-pass-phrase-of-32-characte", "device text"), out var plainText));
        Assert.Null(plainText);
    }

    [Fact]
    public async Task Complete_device_with_encrypted_id_is_valid()
    {
        using var provider = ModuleHost.Load();
        var device = CompleteDevice(provider.GetRequiredService<IIdentityDeviceEncryptionService>());

        Assert.Empty(await provider.GetRequiredService<IIdentityDeviceValidator>().GetErrorsAsync(device));
    }

    [Fact]
    public async Task Missing_short_undecryptable_or_unnamed_devices_get_one_device_error()
    {
        using var provider = ModuleHost.Load();
        var validator = provider.GetRequiredService<IIdentityDeviceValidator>();
        var unnamed = CompleteDevice(provider.GetRequiredService<IIdentityDeviceEncryptionService>());
        unnamed.Name = "";
        // Four ways a device is expected to fail: no device at all, a five-character id, an id
        // that does not decrypt, and an empty name. Each must give exactly one error, "device info
        // missing" on member "device", not one error per field.
        var devices = new[]
        {
            null,
            new DeviceInfo { Id = "short", Name = "Pixel", Os = "Android", Model = "Pixel 8" },
            new DeviceInfo { Id = "not-an-encrypted-id", Name = "Pixel", Os = "Android", Model = "Pixel 8" },
            unnamed
        };

        foreach (var device in devices)
        {
            var error = Assert.Single(await validator.GetErrorsAsync(device));
            Assert.Equal("device info missing", error.ErrorMessage);
            Assert.Equal(new[] { "device" }, error.MemberNames);
        }
        // With full: false the same unnamed device is expected to give no errors, so the name
        // check is treated as part of full validation only.
        Assert.Empty(await validator.GetErrorsAsync(unnamed, full: false));
    }

    [Fact]
    public async Task Undecryptable_id_passes_when_id_validation_is_off()
    {
        // The application's Configure call is registered before AddGalralinModule runs (see
        // ModuleHost.Load), yet it is expected to turn the id check off.
        using var provider = ModuleHost.Load(services => services.Configure<IdentityDeviceOptions>(options => options.Validation.ValidateId = false));
        var device = new DeviceInfo { Id = "not-an-encrypted-id", Name = "Pixel", Os = "Android", Model = "Pixel 8" };

        Assert.Empty(await provider.GetRequiredService<IIdentityDeviceValidator>().GetErrorsAsync(device));
    }

    [Fact]
    public async Task Device_with_old_id_goes_to_the_application_fixer()
    {
        var fixer = new RecordingOldIdFixer();
        // The container resolves the last registration of a service, so this instance, registered
        // first, is used only if the module adds its fixer with TryAdd
        // (DependencyAttribute.TryRegister) rather than with Add.
        using var provider = ModuleHost.Load(services => services.AddSingleton<IIdentityDeviceOldIdFixer>(fixer));
        // Name, Os and Model stay unset, yet because of the OldId extra property the test expects
        // no errors and this exact device to reach the fixer once.
        var device = new DeviceInfo { Id = provider.GetRequiredService<IIdentityDeviceEncryptionService>().Encrypt("new id") };
        device.ExtraProperties["OldId"] = "old id";

        Assert.Empty(await provider.GetRequiredService<IIdentityDeviceValidator>().GetErrorsAsync(device));
        Assert.Same(device, Assert.Single(fixer.Fixed));
    }

    [Fact]
    public void Changing_the_current_device_is_undone_on_dispose()
    {
        using var provider = ModuleHost.Load();
        var currentDevice = provider.GetRequiredService<ICurrentDevice>();
        var outerId = Guid.NewGuid();

        // Before any Change there is no current device.
        Assert.False(currentDevice.IsAvailable);
        // Change returns a disposable that restores the device it replaced. Ending the inner "Mac"
        // block brings back the Pixel, and disposing the outer one leaves no device.
        using (currentDevice.Change(new BasicDeviceInfo(outerId, "Pixel", "Android", "Pixel 8", DeviceType.Android)))
        {
            Assert.Equal(outerId, currentDevice.GetId());
            Assert.Equal(DeviceType.Android, currentDevice.Type);
            using (currentDevice.Change(new BasicDeviceInfo(Guid.NewGuid(), "Mac")))
            {
                Assert.Equal("Mac", currentDevice.Name);
            }
            Assert.Equal("Pixel", currentDevice.Name);
            Assert.Equal(outerId, currentDevice.Id);
        }
        Assert.False(currentDevice.IsAvailable);
        // With no current device, IsAvailable only reports false, while GetId is expected to throw
        // InvalidOperationException.
        Assert.Throws<InvalidOperationException>(() => currentDevice.GetId());
    }

    [Fact]
    public void Grant_results_map_to_security_log_actions()
    {
        var id = Guid.NewGuid();

        // Success and NotRequired both map to DeviceGrantSucceeded, and a named failure maps to
        // its own name. A failure with no reason maps to DeviceGrantFailUnknown. An undefined
        // failure value such as 401 gives DeviceGrantFailUnknown, a comma, and the number.
        Assert.Equal("DeviceGrantSucceeded", DeviceGrantResult.Success(id).ToIdentitySecurityLogAction());
        Assert.Equal("DeviceGrantSucceeded", DeviceGrantResult.NotRequired().ToIdentitySecurityLogAction());
        Assert.Equal("DeviceNotAllowed", DeviceGrantResult.Failed(DeviceGrantFailure.DeviceNotAllowed).ToIdentitySecurityLogAction());
        Assert.Equal("DeviceNotFound", DeviceGrantResult.Failed(DeviceGrantFailure.DeviceNotFound).ToIdentitySecurityLogAction());
        Assert.Equal("DeviceGrantFailUnknown", DeviceGrantResult.Failed().ToIdentitySecurityLogAction());
        Assert.Equal("DeviceGrantFailUnknown,401", DeviceGrantResult.Failed((DeviceGrantFailure)401).ToIdentitySecurityLogAction());
        // IsActive(true, id) is expected to succeed and carry the id, and IsActive(false, id) to
        // fail as DeviceNotAllowed.
        Assert.Equal(id, DeviceGrantResult.IsActive(true, id).Id);
        Assert.Equal("DeviceNotAllowed", DeviceGrantResult.IsActive(false, id).ToIdentitySecurityLogAction());
    }

    [Fact]
    public void Device_id_is_read_from_the_device_id_claim()
    {
        var deviceId = Guid.NewGuid();
        // The claim type is the literal "device_id". The id is expected to be found from the
        // principal, from its identity, and through a CurrentUser wrapping the principal.
        var principal = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim("device_id", deviceId.ToString()) }, "test"));

        Assert.Equal(deviceId, principal.FindDeviceId());
        Assert.Equal(deviceId, principal.Identity.FindDeviceId());
        Assert.Equal(deviceId, new CurrentUser(principal).FindDeviceId());
    }

    [Fact]
    public void Missing_or_non_guid_device_id_claim_gives_null_and_null_principal_throws()
    {
        var withoutClaim = new ClaimsPrincipal(new ClaimsIdentity());
        var nonGuid = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim("device_id", "not-a-guid") }));

        Assert.Null(withoutClaim.FindDeviceId());
        Assert.Null(nonGuid.FindDeviceId());
        Assert.Null(nonGuid.Identity.FindDeviceId());
        Assert.Null(new CurrentUser(nonGuid).FindDeviceId());
        // A missing claim or a value that does not parse as a GUID gives null, but a null
        // principal throws ArgumentNullException.
        Assert.Throws<ArgumentNullException>(() => ((ClaimsPrincipal)null).FindDeviceId());
    }

    [Fact]
    public void Default_sorting_names_the_entity_when_asked()
    {
        // With true the field is prefixed with "Device."; both forms sort by CreationTime
        // descending.
        Assert.Equal("Device.CreationTime desc", DeviceConsts.GetDefaultSorting(true));
        Assert.Equal("CreationTime desc", DeviceConsts.GetDefaultSorting(false));
    }
}
