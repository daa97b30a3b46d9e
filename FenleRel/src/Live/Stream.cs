using FenleRel.Interfaces.Live;
using FenleRel.Interfaces.Live.RemoteControl;
using FenleRel.Internal.ACSWrappers.Live;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.Utils;
using StreamACS = FenleRel.Internal.ACSWrappers.Live.StreamACS;

namespace FenleRel.Live;

/// <summary>
/// Wraps a stream wrapper and re-raises its image events as this object's own events.
/// </summary>
public class Stream : IStream
{
    internal readonly StreamACS StreamACS;

    internal Stream(StreamACS stream)
    {
        this.StreamACS = stream;
        StreamACS.ImageReceived += OnImageReceived;
        StreamACS.ImageError += OnImageError;
    }

    public void Start()
    {
        StreamACS.Start();
    }

    public void Stop()
    {
        StreamACS.Stop();
    }

    public bool IsStreaming()
    {
        return StreamACS.IsStreaming();
    }

    public bool IsThermal()
    {
        return StreamACS.IsThermal();
    }

    public StreamSource GetSource()
    {
        return new StreamSource(StreamACS.GetSource());
    }

    public double GetFrameRate()
    {
        return StreamACS.GetFrameRate();
    }

    public void SetFrameRate(double hz)
    {
        StreamACS.SetFrameRate(hz);
    }

    public double GetMinFrameRate()
    {
        return StreamACS.GetMinFrameRate();
    }

    public double GetMaxFrameRate()
    {
        return StreamACS.GetMaxFrameRate();
    }

    /**
     * Get a thermal streamer to handle the given stream if this stream is thermal.
     * @return the thermal streamer, without ownership.
     * @note You are responsible of the ownership of the returned object.
     */
    public IThermalStreamer GetThermalStreamer()
    {
        // Each call creates a new thermal streamer over the same stream wrapper, so repeated calls
        // do not share one instance.
        return new ThermalStreamer(new ThermalStreamerACS(StreamACS));
    }

    /**
     * Get a visual streamer to handle the given stream if this stream is visual.
     * @return the visual streamer, without ownership.
     * @note You are responsible of the ownership of the returned object.
     */
    public IVisualStreamer GetVisualStreamer()
    {
        // Each call creates a new visual streamer over the same stream wrapper.
        return new VisualStreamer(new VisualStreamerACS(StreamACS));
    }

    public event EventHandler<ImageReceivedEventArgs> ImageReceived = default!;
    public event EventHandler<ImageErrorEventArgs> ImageError = default!;

    /// <summary>
    /// Subscribers receive a null sender and new event args. The args from the wrapper are not
    /// passed on.
    /// </summary>
    private void OnImageReceived(object? sender, ImageReceivedEventArgs args)
    {
        ImageReceived?.Invoke(null, new ImageReceivedEventArgs());
    }

    /// <summary>
    /// Only the error field is copied into the new args, and the sender is null.
    /// </summary>
    private void OnImageError(object? sender, ImageErrorEventArgs args)
    {
        ImageError?.Invoke(null, new ImageErrorEventArgs { error = args.error });
    }
}
