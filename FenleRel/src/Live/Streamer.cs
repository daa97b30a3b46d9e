/*
 * Wraps a StreamerACS and exposes it as a renderer. Each AsRenderer call builds a new Renderer
 * around the wrapper's AsRenderer result.
 */
using FenleRel.Interfaces.Image;
using FenleRel.Interfaces.Live;
using FenleRel.Internal.ACSWrappers.Live;
using FenleRel.Internal.Utils;
using FenleRel.Image;

namespace FenleRel.Live;

public class Streamer : IStreamer
{
    private readonly StreamerACS streamerACS;

    internal Streamer(StreamerACS streamer)
    {
        streamerACS = streamer;
    }

    public IRenderer AsRenderer()
    {
        return new Renderer(streamerACS.AsRenderer());
    }
}
