using FenleRel.Interfaces.Live;
using FenleRel.Internal.RALNONOWrappers;
using FenleRel.Internal.Utils;

namespace FenleRel.Live;

public class Discovery : DisposableObject, IDiscovery
{
    private readonly DiscoveryRALNONO discoveryRALNONO = new();

    public Discovery()
    {
        // These are events of the DiscoveryRALNONO type, not of the field, so every Discovery
        // instance forwards notices from any search.
        DiscoveryRALNONO.CameraFound += OnCameraFound;
        DiscoveryRALNONO.CameraLost += OnCameraLost;
        DiscoveryRALNONO.DiscoveryFinished += OnDiscoveryFinished;
        DiscoveryRALNONO.DiscoveryError += OnDiscoveryError;
    }

    public void Scan(CommunicationInterface interfaces)
    {
        discoveryRALNONO.Scan(interfaces);
    }

    public void Stop()
    {
        discoveryRALNONO.Stop();
    }

    public bool IsScanning()
    {
        return discoveryRALNONO.IsScanning();
    }

    public event EventHandler<CameraFoundEventArgs>? CameraFound;
    public event EventHandler<CameraLostEventArgs>? CameraLost;
    public event EventHandler<DiscoveryErrorEventArgs>? DiscoveryError;
    public event EventHandler<DiscoveryFinishedEventArgs>? DiscoveryFinished;

    private void OnCameraFound(object? sender, DiscoveredCamera discoveredCamera)
    {
        // The sender is always null, so handlers cannot tell which Discovery raised the notice.
        CameraFound?.Invoke(null, new CameraFoundEventArgs(discoveredCamera));
    }

    private void OnCameraLost(object? sender, Identity identity)
    {
        CameraLost?.Invoke(null, new CameraLostEventArgs(identity));
    }

    private void OnDiscoveryError(object? sender, DiscoveryErrorEventArgs args)
    {
        // The error arguments are passed on as received rather than wrapped in new ones.
        DiscoveryError?.Invoke(null, args);
    }

    private void OnDiscoveryFinished(object? sender, CommunicationInterface communicationInterface)
    {
        DiscoveryFinished?.Invoke(null, new DiscoveryFinishedEventArgs(communicationInterface));
    }

    protected override void DisposeUnmanagedResources()
    {
        // Stop the search before disposing the layer so it is not released mid-scan.
        Stop();
        discoveryRALNONO.Dispose();
        base.DisposeUnmanagedResources();
    }
}
