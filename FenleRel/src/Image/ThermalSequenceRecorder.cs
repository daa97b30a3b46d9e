using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Image;

namespace FenleRel.Image;

/// <summary>
/// Internal recorder that writes added frames to a sequence file; Start must come before AddImage,
/// and Pause and Resume sit between Start and Stop.
/// </summary>
public class ThermalSequenceRecorder
{
    private readonly ThermalSequenceRecorderACS sequenceRecorderCts;

    internal ThermalSequenceRecorder()
    {
        sequenceRecorderCts = new ThermalSequenceRecorderACS();
    }

    internal void Start(string fullPath)
    {
        sequenceRecorderCts.Start(fullPath);
    }

    internal void Stop()
    {
        sequenceRecorderCts.Stop();
    }

    internal void Pause()
    {
        sequenceRecorderCts.Pause();
    }

    internal void Resume()
    {
        sequenceRecorderCts.Resume();
    }

    /// <summary>
    /// Passes the image's native handle, so the frame is read from that image at the moment of the
    /// call.
    /// </summary>
    internal void AddImage(ThermalImage image)
    {
        sequenceRecorderCts.AddImage(image.ThermalImageACS);
    }

    internal ulong GetFrameCounter()
    {
        return sequenceRecorderCts.GetFrameCounter();
    }

    /// <summary>
    /// Counts frames the recorder could not store, kept apart from the frame counter.
    /// </summary>
    internal ulong GetLostFramesCounter()
    {
        return sequenceRecorderCts.GetLostFramesCounter();
    }

    internal ulong ElapsedMilliSeconds()
    {
        return sequenceRecorderCts.ElapsedMilliSeconds();
    }

    /// <summary>
    /// State is a raw number whose meaning belongs to the native recorder.
    /// </summary>
    internal ulong GetState()
    {
        return sequenceRecorderCts.GetState();
    }

    internal bool GetTimespanEnabled()
    {
        return sequenceRecorderCts.GetTimespanEnabled();
    }

    internal void SetTimespanEnabled(bool value)
    {
        sequenceRecorderCts.SetTimespanEnabled(value);
    }

    internal ulong GetTimespanInMilliSeconds()
    {
        return sequenceRecorderCts.GetTimespanInMilliSeconds();
    }

    /// <summary>
    /// Used together with SetTimespanEnabled; the value is in milliseconds.
    /// </summary>
    internal void SetTimespanInMilliSeconds(ulong milliSeconds)
    {
        sequenceRecorderCts.SetTimespanInMilliSeconds(milliSeconds);
    }

    internal bool GetPrerecordingEnabled()
    {
        return sequenceRecorderCts.GetPrerecordingEnabled();
    }

    internal void SetPrerecordingEnabled(bool value)
    {
        sequenceRecorderCts.SetPrerecordingEnabled(value);
    }

    internal ulong GetPrerecordingMaxFrames()
    {
        return sequenceRecorderCts.GetPrerecordingMaxFrames();
    }

    /// <summary>
    /// Prerecording keeps up to this many frames from before Start; it applies when prerecording is
    /// enabled.
    /// </summary>
    internal void SetPrerecordingMaxFrames(ulong maxFrames)
    {
        sequenceRecorderCts.SetPrerecordingMaxFrames(maxFrames);
    }

    internal ulong GetSizeCircularBuffer()
    {
        return sequenceRecorderCts.GetSizeCircularBuffer();
    }

    /// <summary>
    /// Size is given in frames, not bytes.
    /// </summary>
    internal void SetSizeCircularBuffer(ulong maxFrames)
    {
        sequenceRecorderCts.SetSizeCircularBuffer(maxFrames);
    }

    internal ulong GetEncoding()
    {
        return sequenceRecorderCts.GetEncoding();
    }

    /// <summary>
    /// Encoding and quality are raw numbers passed unchecked to the native recorder.
    /// </summary>
    internal void SetEncoding(ulong encoding)
    {
        sequenceRecorderCts.SetEncoding(encoding);
    }

    internal ulong GetQuality()
    {
        return sequenceRecorderCts.GetQuality();
    }

    internal void SetQuality(ulong quality)
    {
        sequenceRecorderCts.SetQuality(quality);
    }
}
