/*
 * Command-line example that builds a service container as a host would, loads
 * IdentityDeviceAbstractionsModule through AddGalralinModule, and resolves the encryption service
 * and the device validator from it. It encrypts a fresh GUID as the device id, fills the other
 * fields from the three arguments, and validates the device, printing each error with its member
 * names. The exit code is 2 for a wrong argument count and 1 when validation reports errors.
 * Otherwise it is 0, after the id's encryption round trip is printed.
 */
using System;
using System.Threading.Tasks;
using Ixtetor.Galralin.IdentityDevice.Devices;
using Ixtetor.Galralin.IdentityDevice.Encryption;
using Ixtetor.Galralin.Modularity;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Ixtetor.Galralin.IdentityDevice.Example;

public static class Program
{
    /// <summary>
    /// Loads the module as a host would, makes an encrypted device id and validates the device NAME OS MODEL.
    /// </summary>
    public static async Task<int> Main(string[] args)
    {
        if (args.Length != 3)
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- NAME OS MODEL");
            return 2;
        }

        // AddJsonFile is called without optional: true, so Build throws if appsettings.json is not
        // in the output folder.
        var configuration = new ConfigurationBuilder()
            .SetBasePath(AppContext.BaseDirectory)
            .AddJsonFile("appsettings.json")
            .Build();
        var services = new ServiceCollection();
        services.AddSingleton<IConfiguration>(configuration);
        services.AddLogging(logging => logging.AddConsole());
        services.AddGalralinModule<IdentityDeviceAbstractionsModule>();

        using var provider = services.BuildServiceProvider();
        var encryptionService = provider.GetRequiredService<IIdentityDeviceEncryptionService>();
        var validator = provider.GetRequiredService<IIdentityDeviceValidator>();

        var deviceGuid = Guid.NewGuid();
        var device = new DeviceInfo
        {
            Id = encryptionService.Encrypt(deviceGuid.ToString()),
            Name = args[0],
            Os = args[1],
            Model = args[2]
        };
        var errors = await validator.GetErrorsAsync(device);
        foreach (var error in errors)
        {
            Console.WriteLine($"error: {error.ErrorMessage} ({string.Join(", ", error.MemberNames)})");
        }
        if (errors.Count > 0)
        {
            return 1;
        }

        Console.WriteLine($"device is valid: {deviceGuid} encrypted to {device.Id}, decrypted back to {encryptionService.Decrypt(device.Id)}");
        return 0;
    }
}
