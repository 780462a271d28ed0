/*
 * Keeps the current device in an AsyncLocal, so a value set in one async flow is seen by the code
 * that flow awaits or starts, but not by unrelated flows. The private constructor leaves Instance
 * as the only object.
 */
using System.Threading;

namespace Ixtetor.Galralin.IdentityDevice.Devices;

public class AsyncLocalCurrentDeviceAccessor : ICurrentDeviceAccessor
{
    private readonly AsyncLocal<BasicDeviceInfo> _currentScope;

    public BasicDeviceInfo Current
    {
        get
        {
            return _currentScope.Value;
        }
        set
        {
            _currentScope.Value = value;
        }
    }

    public static AsyncLocalCurrentDeviceAccessor Instance { get; } = new AsyncLocalCurrentDeviceAccessor();

    private AsyncLocalCurrentDeviceAccessor()
    {
        _currentScope = new AsyncLocal<BasicDeviceInfo>();
    }
}
