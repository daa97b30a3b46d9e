/*
 * Wraps one native thermal sequence recorder handle for the image layer. The constructor allocates
 * the handle, each method passes it to the matching ThermalSequenceRecorderImport function, and
 * disposal frees it, so no call should be made after Dispose. After every native call,
 * ErrorException.CheckExceptionStatus runs so that a failure status left by the native side
 * becomes a managed exception before any result is returned. Start, AddImage, Pause, Resume and
 * Stop drive a recording, while the Settings getters and setters read and write the recorder's
 * options.
 */
using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Image;
using FenleRel.Internal.Utils;

namespace FenleRel.Internal.ACSWrappers.Image;

internal class ThermalSequenceRecorderACS : DisposableObject
{
    /// <summary>
    /// Handle returned by ACS_ThermalSequenceRecorder_alloc. It is readonly, so it is the same
    /// value that DisposeUnmanagedResources later frees.
    /// </summary>
    private readonly IntPtr nativeSequenceRecorder;

    internal ThermalSequenceRecorderACS()
    {
        nativeSequenceRecorder = ThermalSequenceRecorderImport.ACS_ThermalSequenceRecorder_alloc();
        // Checking right after allocation makes a native allocation failure throw from the
        // constructor, rather than leaving a wrapper around an unusable handle.
        ErrorException.CheckExceptionStatus();
    }

    protected override void DisposeUnmanagedResources()
    {
        // Base cleanup runs first, and then the native recorder is released through its own free
        // function.
        base.DisposeUnmanagedResources();

        ThermalSequenceRecorderImport.ACS_ThermalSequenceRecorder_free(nativeSequenceRecorder);
    }

    internal void Start(string fullPath)
    {
        // The path is handed over as a UTF-8 C string, so non-ASCII characters in file names reach
        // the native side as multi-byte UTF-8 rather than UTF-16.
        ThermalSequenceRecorderImport.ACS_ThermalSequenceRecorder_start(nativeSequenceRecorder,
            CStringMarshaler.ToUtf8CString(fullPath));
        ErrorException.CheckExceptionStatus();
    }

    internal void Stop()
    {
        ThermalSequenceRecorderImport.ACS_ThermalSequenceRecorder_stop(nativeSequenceRecorder);
        ErrorException.CheckExceptionStatus();
    }

    internal void Pause()
    {
        ThermalSequenceRecorderImport.ACS_ThermalSequenceRecorder_pause(nativeSequenceRecorder);
        ErrorException.CheckExceptionStatus();
    }

    internal void Resume()
    {
        ThermalSequenceRecorderImport.ACS_ThermalSequenceRecorder_resume(nativeSequenceRecorder);
        ErrorException.CheckExceptionStatus();
    }

    internal void AddImage(ThermalImageACS image)
    {
        // Only the image's native reference is passed, so the ThermalImageACS wrapper must stay
        // undisposed for the duration of this call.
        ThermalSequenceRecorderImport.ACS_ThermalSequenceRecorder_addImage(nativeSequenceRecorder,
            image.NativeReference);
        ErrorException.CheckExceptionStatus();
    }

    /// <summary>
    /// The frame counter, the lost-frame counter and the elapsed time are read from the native
    /// recorder on each call, and nothing is cached here.
    /// </summary>
    internal ulong GetFrameCounter()
    {
        ulong frameCounter = ThermalSequenceRecorderImport.ACS_ThermalSequenceRecorder_getFrameCounter(
            nativeSequenceRecorder);
        ErrorException.CheckExceptionStatus();
        return frameCounter;
    }

    internal ulong GetLostFramesCounter()
    {
        ulong lostFramesCounter = ThermalSequenceRecorderImport.ACS_ThermalSequenceRecorder_getLostFramesCounter(
            nativeSequenceRecorder);
        ErrorException.CheckExceptionStatus();
        return lostFramesCounter;
    }

    internal ulong ElapsedMilliSeconds()
    {
        ulong elapsedMilliSeconds = ThermalSequenceRecorderImport.ACS_ThermalSequenceRecorder_elapsedMilliSeconds(
            nativeSequenceRecorder);
        ErrorException.CheckExceptionStatus();
        return elapsedMilliSeconds;
    }

    /// <summary>
    /// Returns the native state as a raw number with no mapping to an enum here, so callers must
    /// interpret the value themselves.
    /// </summary>
    internal ulong GetState()
    {
        ulong state = ThermalSequenceRecorderImport.ACS_ThermalSequenceRecorder_getState(
            nativeSequenceRecorder);
        ErrorException.CheckExceptionStatus();
        return state;
    }

    internal bool GetTimespanEnabled()
    {
        var timespanEnabled = ThermalSequenceRecorderImport.ACS_ThermalSequenceRecorder_Settings_getTimespanEnabled(
            nativeSequenceRecorder);
        ErrorException.CheckExceptionStatus();
        return timespanEnabled;
    }

    internal void SetTimespanEnabled(bool value)
    {
        ThermalSequenceRecorderImport.ACS_ThermalSequenceRecorder_Settings_setTimespanEnabled(
            nativeSequenceRecorder, value);
        ErrorException.CheckExceptionStatus();
    }

    internal ulong GetTimespanInMilliSeconds()
    {
        var timespanInMilliSeconds = ThermalSequenceRecorderImport
            .ACS_ThermalSequenceRecorder_Settings_getTimespanInMilliSeconds(nativeSequenceRecorder);
        ErrorException.CheckExceptionStatus();

        return timespanInMilliSeconds;
    }

    internal void SetTimespanInMilliSeconds(ulong milliSeconds)
    {
        // In an unchecked context, the cast to nuint keeps all 64 bits in a 64-bit process. In a
        // 32-bit process only the low 32 bits survive, so 4294967301 (2^32 + 5) would arrive as 5.
        // SetPrerecordingMaxFrames, SetSizeCircularBuffer, SetEncoding and SetQuality cast in the
        // same way.
        ThermalSequenceRecorderImport.ACS_ThermalSequenceRecorder_Settings_setTimespanInMilliSeconds(
            nativeSequenceRecorder, (nuint)milliSeconds);
        ErrorException.CheckExceptionStatus();
    }

    internal bool GetPrerecordingEnabled()
    {
        var prerecordingEnabled =
            ThermalSequenceRecorderImport.ACS_ThermalSequenceRecorder_Settings_getPrerecordingEnabled(
                nativeSequenceRecorder);
        ErrorException.CheckExceptionStatus();

        return prerecordingEnabled;
    }

    internal void SetPrerecordingEnabled(bool value)
    {
        ThermalSequenceRecorderImport.ACS_ThermalSequenceRecorder_Settings_setPrerecordingEnabled(
            nativeSequenceRecorder, value);
        ErrorException.CheckExceptionStatus();
    }

    internal ulong GetPrerecordingMaxFrames()
    {
        var prerecordingMaxFrames =
            ThermalSequenceRecorderImport.ACS_ThermalSequenceRecorder_Settings_getPrerecordingMaxFrames(
                nativeSequenceRecorder);
        ErrorException.CheckExceptionStatus();
        return prerecordingMaxFrames;
    }

    internal void SetPrerecordingMaxFrames(ulong maxFrames)
    {
        ThermalSequenceRecorderImport.ACS_ThermalSequenceRecorder_Settings_setPrerecordingMaxFrames(
            nativeSequenceRecorder, (nuint)maxFrames);
        ErrorException.CheckExceptionStatus();
    }

    internal ulong GetSizeCircularBuffer()
    {
        var bufferSize = ThermalSequenceRecorderImport.ACS_ThermalSequenceRecorder_Settings_getSizeCircularBuffer(
            nativeSequenceRecorder);
        ErrorException.CheckExceptionStatus();
        return bufferSize;
    }

    internal void SetSizeCircularBuffer(ulong maxFrames)
    {
        ThermalSequenceRecorderImport.ACS_ThermalSequenceRecorder_Settings_setSizeCircularBuffer(
            nativeSequenceRecorder, (nuint)maxFrames);
        ErrorException.CheckExceptionStatus();
    }

    /// <summary>
    /// Encoding and quality are exchanged as plain numbers with no validation on the managed side,
    /// so an unsupported value is only reported if the native call sets an error status.
    /// </summary>
    internal ulong GetEncoding()
    {
        var encoding =
            ThermalSequenceRecorderImport
                .ACS_ThermalSequenceRecorder_Settings_getEncoderSettingsEncoding(
                    nativeSequenceRecorder);
        ErrorException.CheckExceptionStatus();
        return encoding;
    }

    internal void SetEncoding(ulong encoding)
    {
        ThermalSequenceRecorderImport.ACS_ThermalSequenceRecorder_Settings_setEncoderSettingsEncoding(
            nativeSequenceRecorder, (nuint)encoding);
        ErrorException.CheckExceptionStatus();
    }

    internal ulong GetQuality()
    {
        var quality =
            ThermalSequenceRecorderImport.ACS_ThermalSequenceRecorder_Settings_getEncoderSettingsQuality(
                nativeSequenceRecorder);
        ErrorException.CheckExceptionStatus();
        return quality;
    }

    internal void SetQuality(ulong quality)
    {
        ThermalSequenceRecorderImport.ACS_ThermalSequenceRecorder_Settings_setEncoderSettingsQuality(
            nativeSequenceRecorder, (nuint)quality);
        ErrorException.CheckExceptionStatus();
    }
}
