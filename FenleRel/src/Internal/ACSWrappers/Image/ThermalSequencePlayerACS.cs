/*
 * Plays back a thermal sequence file. The constructor converts the path and opens a native player;
 * the methods then count frames, move to the first, last, previous or next frame, read the current
 * frame and get or set the frame rate. Every native call is followed by the status check, and
 * disposal frees the native player.
 */
using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Image;
using FenleRel.Internal.Utils;

namespace FenleRel.Internal.ACSWrappers.Image;

internal class ThermalSequencePlayerACS : DisposableObject
{
    private readonly nint nativeSequencePlayer;

    internal ThermalSequencePlayerACS(string filePath)
    {
        nativeSequencePlayer =
            ThermalSequencePlayerImport.ACS_ThermalSequencePlayer_alloc(Tools.PathConverter.ToNativePath(filePath));
        ErrorException.CheckExceptionStatus();
    }

    protected override void DisposeUnmanagedResources()
    {
        // Base cleanup runs before the native player is freed.
        base.DisposeUnmanagedResources();
        ThermalSequencePlayerImport.ACS_ThermalSequencePlayer_free(nativeSequencePlayer);
    }

    internal ulong FrameCount()
    {
        var frameCount = ThermalSequencePlayerImport.ACS_ThermalSequencePlayer_frameCount(nativeSequencePlayer);
        ErrorException.CheckExceptionStatus();
        return frameCount;
    }

    /// <summary>
    /// Each call wraps the native frame handle in a new ThermalImageACS through its adopting
    /// constructor, and disposing that wrapper calls ACS_ThermalImage_free on the frame handle.
    /// </summary>
    internal ThermalImageACS GetCurrentFrame()
    {
        var frame =
            new ThermalImageACS(
                ThermalSequencePlayerImport.ACS_ThermalSequencePlayer_getCurrentFrame(nativeSequencePlayer));
        ErrorException.CheckExceptionStatus();
        return frame;
    }

    internal void FirstFrame()
    {
        ThermalSequencePlayerImport.ACS_ThermalSequencePlayer_first(nativeSequencePlayer);
        ErrorException.CheckExceptionStatus();
    }

    internal void LastFrame()
    {
        ThermalSequencePlayerImport.ACS_ThermalSequencePlayer_last(nativeSequencePlayer);
        ErrorException.CheckExceptionStatus();
    }

    /// <summary>
    /// PreviousFrame and NextFrame return the native boolean result. The current position lives in
    /// the native player and is not tracked here.
    /// </summary>
    internal bool PreviousFrame()
    {
        var moved = ThermalSequencePlayerImport.ACS_ThermalSequencePlayer_previous(nativeSequencePlayer);
        ErrorException.CheckExceptionStatus();
        return moved;
    }

    internal bool NextFrame()
    {
        var moved = ThermalSequencePlayerImport.ACS_ThermalSequencePlayer_next(nativeSequencePlayer);
        ErrorException.CheckExceptionStatus();
        return moved;
    }

    internal double GetFrameRate()
    {
        var frameRate = ThermalSequencePlayerImport.ACS_ThermalSequencePlayer_getFrameRate(nativeSequencePlayer);
        ErrorException.CheckExceptionStatus();
        return frameRate;
    }

    internal void SetFrameRate(double newFramerate)
    {
        ThermalSequencePlayerImport.ACS_ThermalSequencePlayer_setFrameRate(nativeSequencePlayer, newFramerate);
        ErrorException.CheckExceptionStatus();
    }
}
