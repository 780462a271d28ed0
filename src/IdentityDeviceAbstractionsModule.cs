/*
 * Registers the identity device abstractions during service configuration. It binds the encryption
 * and client-info options from configuration and registers the ambient device accessor and the
 * null client-info provider. It also adds the embedded localization resource and its error-code
 * mapping.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Ixtetor.Galralin.IdentityDevice.DeviceClientInfo;
using Ixtetor.Galralin.IdentityDevice.Devices;
using Ixtetor.Galralin.IdentityDevice.Encryption;
using Ixtetor.Galralin.IdentityDevice.Localization;
using Ixtetor.Galralin.Localization;
using Ixtetor.Galralin.Modularity;
using Ixtetor.Galralin.Validation;
using Ixtetor.Galralin.VirtualFileSystem;

namespace Ixtetor.Galralin.IdentityDevice;

[DependsOn(typeof(GalralinValidationModule), typeof(GalralinIdentityDeviceContractsModule))]
public class IdentityDeviceAbstractionsModule : GalralinModule
{
    /// <inheritdoc/>
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        var configuration = context.Services.GetConfiguration();
        // Keys under Identity:Device:Encryption, such as DefaultPassPhrase, replace the defaults
        // set in the options constructor.
        var encryptionSection = configuration.GetSection("Identity:Device:Encryption");
        Configure<IdentityDeviceEncryptionOptions>(encryptionSection);
        // Binding appends a configured array to the default one: the configured IV replaces it instead.
        Configure<IdentityDeviceEncryptionOptions>(options => options.InitVectorBytes = encryptionSection.GetValue("InitVectorBytes", options.InitVectorBytes));
        Configure<GalralinDeviceClientOptions>(configuration.GetSection("Identity:Device:ClientInfo"));
        // The single static accessor instance is registered, so every resolve shares one
        // AsyncLocal store.
        context.Services.AddSingleton<ICurrentDeviceAccessor>(AsyncLocalCurrentDeviceAccessor.Instance);

        // This uses plain AddSingleton, so a later registration of the same interface wins when a
        // single provider is resolved.
        context.Services.AddSingleton<IDeviceClientInfoProvider, NullDeviceClientInfoProvider>();

        Configure<GalralinVirtualFileSystemOptions>(options =>
        {
            options.FileSets.AddEmbedded<GalralinIdentityDeviceAbstractionsResource>();
        });

        Configure<GalralinLocalizationOptions>(options =>
        {
            options.Resources
                .Add<GalralinIdentityDeviceAbstractionsResource>("en")
                .AddVirtualJson("/Ixtetor/Galralin/IdentityDevice/Localization");
        });

        Configure<Ixtetor.Galralin.Localization.ExceptionHandling.GalralinExceptionLocalizationOptions>(options =>
        {
            // Error codes starting with Ixtetor.IdentityDevice, such as
            // Ixtetor.IdentityDevice:010001, are localized from this resource.
            options.MapCodeNamespace("Ixtetor.IdentityDevice", typeof(GalralinIdentityDeviceAbstractionsResource));
        });
    }
}
