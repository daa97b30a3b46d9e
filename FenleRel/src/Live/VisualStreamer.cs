/*
 * Wraps a VisualStreamerACS, built either from a Stream's internal StreamACS or from a wrapper
 * handed in by library code. Each AsStreamer call returns a new Streamer around the wrapper's
 * streamer view.
 */
using FenleRel.Interfaces.Live;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Live;
using FenleRel.Internal.Utils;

namespace FenleRel.Live;

public class VisualStreamer : IVisualStreamer
{
    private readonly VisualStreamerACS visualStreamerACS;

    public VisualStreamer(Stream stream)
    {
        visualStreamerACS = new VisualStreamerACS(stream.StreamACS);
    }

    internal VisualStreamer(VisualStreamerACS visualStreamer)
    {
        visualStreamerACS = visualStreamer;
    }

    public IStreamer AsStreamer()
    {
        return new Streamer(visualStreamerACS.AsStreamer());
    }
}
