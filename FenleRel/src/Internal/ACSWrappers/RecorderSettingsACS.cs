/*
 * Reads and writes a native recorder's settings: timespan recording, prerecording, circular buffer
 * size, and encoder encoding and quality. It holds the handle passed in by RecorderACS and never
 * frees it. Each getter and setter makes one native call, then checks the native error status.
 * Plain casts convert between the managed types and the native unsigned integers.
 */
using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Live;

namespace FenleRel.Internal.ACSWrappers;

internal class RecorderSettingsACS
{
    /// <summary>
    /// Borrowed handle whose lifetime is controlled by the owning RecorderACS.
    /// </summary>
    private readonly nint nativeRecorder;

    internal RecorderSettingsACS(nint recorder)
    {
        nativeRecorder = recorder;
    }

    internal bool GetTimeSpanEnabled()
    {
        var timeSpanEnabled = RecorderImport.ACS_Recorder_Settings_getTimespanEnabled(nativeRecorder);
        ErrorException.CheckExceptionStatus();
        return timeSpanEnabled;
    }

    internal void SetTimeSpanEnabled(bool value)
    {
        RecorderImport.ACS_Recorder_Settings_setTimespanEnabled(nativeRecorder, value);
        ErrorException.CheckExceptionStatus();
    }

    internal int GetTimeSpanInMilliSeconds()
    {
        var value = RecorderImport.ACS_Recorder_Settings_getTimespanInMilliSeconds(nativeRecorder);
        ErrorException.CheckExceptionStatus();
        // The native unsigned value is narrowed to int with a plain cast, so it is expected to fit
        // in int range.
        return (int)value;
    }

    internal void SetTimeSpanInMilliSeconds(int value)
    {
        // Negative values are not rejected here; they are cast straight to nuint and passed on.
        RecorderImport.ACS_Recorder_Settings_setTimespanInMilliSeconds(nativeRecorder, (nuint)value);
        ErrorException.CheckExceptionStatus();
    }

    internal bool GetPrerecordingEnabled()
    {
        var value = RecorderImport.ACS_Recorder_Settings_getPrerecordingEnabled(nativeRecorder);
        ErrorException.CheckExceptionStatus();
        return value;
    }

    internal void SetPrerecordingEnabled(bool value)
    {
        RecorderImport.ACS_Recorder_Settings_setPrerecordingEnabled(nativeRecorder, value);
        ErrorException.CheckExceptionStatus();
    }

    internal int GetPrerecordingMaxFrames()
    {
        var value = RecorderImport.ACS_Recorder_Settings_getPrerecordingMaxFrames(nativeRecorder);
        ErrorException.CheckExceptionStatus();
        return (int)value;
    }

    internal void SetPrerecordingMaxFrames(int maxFrames)
    {
        // The frame count gets the same treatment as the timespan setter: it is cast to nuint
        // without a range check before reaching native code.
        RecorderImport.ACS_Recorder_Settings_setPrerecordingMaxFrames(nativeRecorder, (nuint)maxFrames);
        ErrorException.CheckExceptionStatus();
    }

    internal long GetCircularBufferSize()
    {
        var value = RecorderImport.ACS_Recorder_Settings_getSizeCircularBuffer(nativeRecorder);
        ErrorException.CheckExceptionStatus();
        return (long)value;
    }

    internal void SetCircularBufferSize(long value)
    {
        // The long is cast to nuint with no check, so a negative size is not caught on the managed
        // side.
        RecorderImport.ACS_Recorder_Settings_setSizeCircularBuffer(nativeRecorder, (nuint)value);
        ErrorException.CheckExceptionStatus();
    }

    internal Encoding GetEncoding()
    {
        var value = RecorderImport.ACS_Recorder_Settings_getEncoderSettingsEncoding(nativeRecorder);
        ErrorException.CheckExceptionStatus();
        // The native value is cast straight to the Encoding enum, so a value with no matching
        // member still comes back as an unnamed enum value.
        return (Encoding)value;
    }

    internal void SetEncoding(Encoding encoding)
    {
        RecorderImport.ACS_Recorder_Settings_setEncoderSettingsEncoding(nativeRecorder, (nuint)encoding);
        ErrorException.CheckExceptionStatus();
    }

    internal CompressMethod GetQuality()
    {
        var value = RecorderImport.ACS_Recorder_Settings_getEncoderSettingsQuality(nativeRecorder);
        ErrorException.CheckExceptionStatus();
        return (CompressMethod)value;
    }

    internal void SetQuality(CompressMethod quality)
    {
        RecorderImport.ACS_Recorder_Settings_setEncoderSettingsQuality(nativeRecorder, (nuint)quality);
        ErrorException.CheckExceptionStatus();
    }
}
