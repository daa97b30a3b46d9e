/*
 * Owns a native streamer handle: disposing frees the handle, and AsRenderer wraps a renderer
 * pointer obtained from it.
 */
namespace FenleRel.Internal.ACSWrappers.Live;

using System;
using Exceptions;
using FenleRel.Internal.DllImport.Live;
using FenleRel.Internal.Utils;

internal class StreamerACS : DisposableObject
{
    private readonly IntPtr nativeStreamer;
    
    public StreamerACS(IntPtr streamer)
    {
        nativeStreamer = streamer;
    }

    internal RendererACS AsRenderer()
    {
        var renderer = new RendererACS(StreamerImport.ACS_Streamer_asRenderer(nativeStreamer));
        ErrorException.CheckExceptionStatus();
        return renderer;
    }

    /// <summary>
    /// Runs without a borrowed check, unlike ImageBufferACS, so the pointer passed to the
    /// constructor is always freed here.
    /// </summary>
    protected override void DisposeUnmanagedResources()
    {
        StreamerImport.ACS_Streamer_free(nativeStreamer);
    }
}
