using FenleRel;
using FenleRel.Interfaces.Live.RemoteControl;
using FenleRel.Live;

// The tests share one emulated camera (the native stand-in), so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Discovers the stand-in's camera over USB and connects to it, as the program does.</summary>
public sealed class ConnectedCamera : IDisposable
{
    public Camera Camera { get; } = new();
    public Identity Identity { get; }
    public IRemoteControl Remote { get; }

    public ConnectedCamera()
    {
        using var discovery = new Discovery();
        Identity? found = null;
        discovery.CameraFound += (_, e) => found ??= e.Camera.Identity;
        discovery.Scan(CommunicationInterface.USB);
        Identity = found ?? throw new InvalidOperationException("no camera found");
        Camera.Connect(Identity);
        Remote = Camera.GetRemoteControl()!;
    }

    public void Dispose()
    {
        Camera.Disconnect();
        Identity.Dispose();
    }
}
