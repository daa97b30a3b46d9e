/*
 * Holds a StreamSourceACS so that library code such as ThermalStreamer can reach it.
 */
using FenleRel.Internal.ACSWrappers.Live;

namespace FenleRel.Live;

public class StreamSource
{
    internal readonly StreamSourceACS SourceACS;

    internal StreamSource(StreamSourceACS streamSource)
    {
        SourceACS = streamSource;
    }
}   
