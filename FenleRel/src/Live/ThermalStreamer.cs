/*
 * Wraps a ThermalStreamerACS built in one of three ways: from a Stream's internal StreamACS, from
 * a wrapper handed in by library code, or from a StreamSource through FromStreamSourceCPU.
 * AsStreamer and AsColorizer each return a new public wrapper around the matching view.
 * WithThermalImage passes the callback straight to the wrapper.
 */
using FenleRel.Interfaces.Live;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Live;
using FenleRel.Internal.Utils;
using FenleRel.Interfaces.Image;
using FenleRel.Image;

namespace FenleRel.Live;

public class ThermalStreamer : IThermalStreamer
{
    private readonly ThermalStreamerACS thermalStreamerACS;

    public ThermalStreamer(Stream stream)
    {
        thermalStreamerACS = new ThermalStreamerACS(stream.StreamACS);
    }

    internal ThermalStreamer(ThermalStreamerACS thermalStreamer)
    {
        thermalStreamerACS = thermalStreamer;
    }

    public static IThermalStreamer FromStreamSourceCPU(StreamSource streamSource)
    {
        return new ThermalStreamer(ThermalStreamerACS.FromStreamSourceCPU(streamSource.SourceACS));
    }

    public IStreamer AsStreamer()
    {
        return new Streamer(thermalStreamerACS.AsStreamer());
    }

    public IColorizer AsColorizer()
    {
        return new Colorizer(thermalStreamerACS.AsColorizer());
    }

    public void WithThermalImage(Action<IThermalImage> func)
    {
        thermalStreamerACS.WithThermalImage(func);
    }
}
