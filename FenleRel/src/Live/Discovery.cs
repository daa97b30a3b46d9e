/*
 * Exposes a camera search through IDiscovery by delegating Scan, Stop and IsScanning to one owned
 * DiscoveryACS instance and re-raising the type-level DiscoveryACS notices as this object's
 * events, always with a null sender. Disposal stops the search, detaches the handlers and disposes
 * the owned wrapper.
 */
using FenleRel.Interfaces.Live;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.Utils;

namespace FenleRel.Live;

public class Discovery : DisposableObject, IDiscovery
{
    /// <summary>
    /// Owned by this object and disposed only in DisposeUnmanagedResources.
    /// </summary>
    private readonly DiscoveryACS discoveryACS = new();

    public Discovery()
    {
        // These are events of the DiscoveryACS type, not of the field, so every Discovery
        // instance forwards notices from any search until it is disposed.
        DiscoveryACS.CameraFound += OnCameraFound;
        DiscoveryACS.CameraLost += OnCameraLost;
        DiscoveryACS.DiscoveryFinished += OnDiscoveryFinished;
        DiscoveryACS.DiscoveryError += OnDiscoveryError;
    }

    public void Scan(CommunicationInterface interfaces)
    {
        discoveryACS.Scan(interfaces);
    }

    public void Stop()
    {
        discoveryACS.Stop();
    }

    public bool IsScanning()
    {
        return discoveryACS.IsScanning();
    }

    public event EventHandler<CameraFoundEventArgs>? CameraFound;
    public event EventHandler<CameraLostEventArgs>? CameraLost;
    public event EventHandler<DiscoveryErrorEventArgs>? DiscoveryError;
    public event EventHandler<DiscoveryFinishedEventArgs>? DiscoveryFinished;

    private void OnCameraFound(object? sender, DiscoveredCamera discoveredCamera)
    {
        // The sender is null rather than this, so a handler attached to several Discovery objects
        // cannot tell which one raised the event.
        CameraFound?.Invoke(null, new CameraFoundEventArgs(discoveredCamera));
    }

    private void OnCameraLost(object? sender, Identity identity)
    {
        CameraLost?.Invoke(null, new CameraLostEventArgs(identity));
    }

    private void OnDiscoveryError(object? sender, DiscoveryErrorEventArgs args)
    {
        // Error arguments pass through unchanged, while the other handlers wrap their raw payload
        // in new event arguments.
        DiscoveryError?.Invoke(null, args);
    }

    private void OnDiscoveryFinished(object? sender, CommunicationInterface communicationInterface)
    {
        DiscoveryFinished?.Invoke(null, new DiscoveryFinishedEventArgs(communicationInterface));
    }

    protected override void DisposeUnmanagedResources()
    {
        Stop();
        // The static handlers must be removed, or the static events would keep this object
        // reachable and forwarding after disposal.
        DiscoveryACS.CameraFound -= OnCameraFound;
        DiscoveryACS.CameraLost -= OnCameraLost;
        DiscoveryACS.DiscoveryFinished -= OnDiscoveryFinished;
        DiscoveryACS.DiscoveryError -= OnDiscoveryError;
        discoveryACS.Dispose();
        base.DisposeUnmanagedResources();
    }
}
