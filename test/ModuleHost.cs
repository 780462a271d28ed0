/*
 * Gives the tests a new service provider with the module loaded over a fixed in-memory
 * configuration. It also encrypts with any key, so tests can build cipher texts the module did not
 * make. Load runs the caller's registrations before AddGalralinModule, so those registrations come
 * first in the collection.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Ixtetor.Galralin.Modularity;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Ixtetor.Galralin.IdentityDevice.Tests;

/// <summary>
/// Loads IdentityDeviceAbstractionsModule as an application does, over an in-memory configuration.
/// </summary>
internal static class ModuleHost
{
    /// <summary>
    /// Exactly 32 UTF-8 bytes, so as an AES key it selects AES-256; the init vector text is 16
    /// bytes, one AES block.
    /// </summary>
    public const string PassPhrase = "test-pass-phrase-of-32-character";
    public static readonly byte[] InitVector = Encoding.UTF8.GetBytes("test-iv-16-bytes");

    public static ServiceProvider Load(Action<IServiceCollection> configureApplication = null)
    {
        // The location header name is a single space, which ModuleLoadTests expects to fall back
        // to the default. The init vector is stored as Base64 because configuration values are
        // strings.
        var settings = new Dictionary<string, string>
        {
            ["Identity:Device:Encryption:DefaultPassPhrase"] = PassPhrase,
            ["Identity:Device:Encryption:InitVectorBytes"] = Convert.ToBase64String(InitVector),
            ["Identity:Device:ClientInfo:DeviceIdHeaderName"] = "x-test-device",
            ["Identity:Device:ClientInfo:LocationHeaderName"] = " "
        };
        var services = new ServiceCollection();
        services.AddSingleton<IConfiguration>(new ConfigurationBuilder().AddInMemoryCollection(settings).Build());
        services.AddLogging();
        configureApplication?.Invoke(services);
        services.AddGalralinModule<IdentityDeviceAbstractionsModule>();
        return services.BuildServiceProvider();
    }

    public static string EncryptWith(string passPhrase, string plainText)
    {
        // Uses the pass phrase bytes directly as the AES key, with CBC and the shared init vector.
        // With ModuleHost.PassPhrase the result is expected to equal the module's own Encrypt
        // output.
        using var aes = Aes.Create();
        aes.Key = Encoding.UTF8.GetBytes(passPhrase);
        return Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), InitVector));
    }
}
