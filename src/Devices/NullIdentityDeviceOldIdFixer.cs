/*
 * Supplies a do-nothing fixer for device IDs that logs a warning on each call, so callers always
 * get a usable default.
 */
using Microsoft.Extensions.Logging;
using System.Threading.Tasks;
using Ixtetor.Galralin.DependencyInjection;

namespace Ixtetor.Galralin.IdentityDevice.Devices;

/// <summary>
/// Nullpattern: Existiert ein sinnvoller Defaultzustand ist das zu empfehlen
/// </summary>
[Dependency(TryRegister = true)]
public class NullIdentityDeviceOldIdFixer : IIdentityDeviceOldIdFixer, ITransientDependency
{
    private readonly ILogger<NullIdentityDeviceOldIdFixer> logger;

    public NullIdentityDeviceOldIdFixer(ILogger<NullIdentityDeviceOldIdFixer> logger)
    {
        this.logger = logger;
    }

    public Task FixAsync(DeviceInfo device)
    {
        // The device argument is never read or changed; the completed task lets callers await this
        // without special-casing the default.
        logger.LogWarning("You need to implement a real fixer");

        return Task.CompletedTask;
    }
}
