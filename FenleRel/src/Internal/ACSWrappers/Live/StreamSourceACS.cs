/*
 * Holds the native stream source pointer that StreamACS.GetSource wraps.
 */
using System;

namespace FenleRel.Internal.ACSWrappers.Live;

internal class StreamSourceACS 
{
    internal readonly IntPtr NativeStream;
    
    public StreamSourceACS(IntPtr stream)

    {
        NativeStream = stream;
    }
}
