/*
 * Checks what loading IdentityDeviceAbstractionsModule through ModuleHost leaves in the container.
 * It covers the class each service resolves to, the null device manager's answers, encryption that
 * follows the configured key and init vector, and the client header options with their fallback.
 * It also checks the localization wiring, from the error-code namespace to an embedded English
 * JSON file whose texts must cover every error code.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;
using Ixtetor.Galralin.IdentityDevice.DeviceClientInfo;
using Ixtetor.Galralin.IdentityDevice.Devices;
using Ixtetor.Galralin.IdentityDevice.Encryption;
using Ixtetor.Galralin.IdentityDevice.Localization;
using Ixtetor.Galralin.Localization;
using Ixtetor.Galralin.Localization.ExceptionHandling;
using Ixtetor.Galralin.VirtualFileSystem;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Xunit;

namespace Ixtetor.Galralin.IdentityDevice.Tests;

public class ModuleLoadTests
{
    [Fact]
    public void Loaded_module_resolves_each_service_to_its_class()
    {
        using var provider = ModuleHost.Load();

        Assert.IsType<IdentityDeviceEncryptionService>(provider.GetRequiredService<IIdentityDeviceEncryptionService>());
        Assert.IsType<DefaultIdentityDeviceValidator>(provider.GetRequiredService<IIdentityDeviceValidator>());
        Assert.IsType<CurrentDevice>(provider.GetRequiredService<ICurrentDevice>());
        // The accessor is expected to be the one static Instance, not a new object per container.
        Assert.Same(AsyncLocalCurrentDeviceAccessor.Instance, provider.GetRequiredService<ICurrentDeviceAccessor>());
        Assert.IsType<NullDeviceClientInfoProvider>(provider.GetRequiredService<IDeviceClientInfoProvider>());
        Assert.IsType<NullIdentityDeviceManager>(provider.GetRequiredService<IIdentityDeviceManager>());
        Assert.IsType<NullIdentityDeviceOldIdFixer>(provider.GetRequiredService<IIdentityDeviceOldIdFixer>());
    }

    [Fact]
    public async Task Null_device_manager_finds_nothing_and_cannot_get()
    {
        using var provider = ModuleHost.Load();
        var manager = provider.GetRequiredService<IIdentityDeviceManager>();

        // The null manager finds no device, with or without the second argument, and GetAsync
        // throws GalralinException instead of returning null.
        Assert.Null(await manager.FindAsync(Guid.NewGuid()));
        Assert.Null(await manager.FindAsync(Guid.NewGuid(), "device"));
        await Assert.ThrowsAsync<GalralinException>(() => manager.GetAsync(Guid.NewGuid()));
    }

    [Fact]
    public void Encryption_uses_the_configured_pass_phrase_and_init_vector()
    {
        using var provider = ModuleHost.Load();
        var encryptionService = provider.GetRequiredService<IIdentityDeviceEncryptionService>();

        // EncryptWith gets the same key and init vector as the configuration, so equal output
        // shows that the module used both configured values.
        Assert.Equal(ModuleHost.EncryptWith(ModuleHost.PassPhrase, "device"), encryptionService.Encrypt("device"));
    }

    [Fact]
    public void Client_header_names_come_from_configuration_and_fall_back_when_blank()
    {
        using var provider = ModuleHost.Load();
        var options = provider.GetRequiredService<IOptions<GalralinDeviceClientOptions>>().Value;

        // The device id header comes from configuration. The location header is configured as a
        // single space and is expected to fall back to DefaultLocationHeaderName.
        Assert.Equal("x-test-device", options.GetDeviceIdHeaderNameOrDefault());
        Assert.Equal(GalralinDeviceClientOptions.DefaultLocationHeaderName, options.GetLocationHeaderNameOrDefault());
    }

    [Fact]
    public void Localization_maps_the_error_codes_to_english_texts()
    {
        using var provider = ModuleHost.Load();
        var exceptionOptions = provider.GetRequiredService<IOptions<GalralinExceptionLocalizationOptions>>().Value;
        var resource = provider.GetRequiredService<IOptions<GalralinLocalizationOptions>>().Value.Resources[typeof(GalralinIdentityDeviceAbstractionsResource)];
        var fileSet = Assert.Single(provider.GetRequiredService<IOptions<GalralinVirtualFileSystemOptions>>().Value.FileSets);

        // Error codes in the "Ixtetor.IdentityDevice" namespace are expected to be localized by
        // the module's resource, with English as the default culture.
        Assert.Equal(typeof(GalralinIdentityDeviceAbstractionsResource), exceptionOptions.ErrorCodeNamespaceMappings["Ixtetor.IdentityDevice"]);
        Assert.Equal("en", resource.DefaultCultureName);
        var virtualPath = Assert.Single(resource.VirtualJsonPaths);
        // The single virtual path is turned into a manifest resource name as VirtualFileSetList
        // describes: drop the leading slash, turn slashes into dots, and add the culture file
        // name. For example, /A/B gives A.B.en.json.
        using var stream = fileSet.GetManifestResourceStream(virtualPath.TrimStart('/').Replace('/', '.') + ".en.json");
        using var json = JsonDocument.Parse(stream);
        Assert.Equal("en", json.RootElement.GetProperty("culture").GetString());
        var texts = json.RootElement.GetProperty("texts");
        // Every public static field of GalralinIdentityDeviceErrorCodes is read as a code string.
        // The JSON must hold exactly as many texts as there are codes, each one non-blank, so an
        // added code without a text fails here.
        var codes = typeof(GalralinIdentityDeviceErrorCodes).GetFields(BindingFlags.Public | BindingFlags.Static).Select(f => (string)f.GetValue(null)).ToList();
        Assert.Equal(codes.Count, texts.EnumerateObject().Count());
        Assert.All(codes, code => Assert.False(string.IsNullOrWhiteSpace(texts.GetProperty(code).GetString())));
    }
}
