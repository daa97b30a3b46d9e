/*
 * Internal recorder that writes ThermalImage frames through a ThermalSequenceRecorderACS created
 * at construction. Every member is internal and forwards exactly one call. Counters, timers, pause
 * state and prerecording therefore live wholly in the wrapper. Nothing here enforces an order
 * among Start, AddImage, Pause, Resume and Stop, and no value is checked.
 */
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Image;

namespace FenleRel.Image;

public class ThermalSequenceRecorder
{
    private readonly ThermalSequenceRecorderACS thermalSequenceRecorderACS;

    internal ThermalSequenceRecorder()
    {
        thermalSequenceRecorderACS = new ThermalSequenceRecorderACS();
    }

    /// <summary>
    /// The path goes to the wrapper unchanged; no existence or format check is done here.
    /// </summary>
    internal void Start(string fullPath)
    {
        thermalSequenceRecorderACS.Start(fullPath);
    }

    internal void Stop()
    {
        thermalSequenceRecorderACS.Stop();
    }

    internal void Pause()
    {
        thermalSequenceRecorderACS.Pause();
    }

    internal void Resume()
    {
        thermalSequenceRecorderACS.Resume();
    }

    /// <summary>
    /// Hands over the image's internal wrapper rather than the managed object; a null image throws
    /// NullReferenceException before the wrapper is called.
    /// </summary>
    internal void AddImage(ThermalImage image)
    {
        thermalSequenceRecorderACS.AddImage(image.ThermalImageACS);
    }

    internal ulong GetFrameCounter()
    {
        return thermalSequenceRecorderACS.GetFrameCounter();
    }

    /// <summary>
    /// Lost frames are counted apart from GetFrameCounter; both are raw ulong counts from the
    /// wrapper.
    /// </summary>
    internal ulong GetLostFramesCounter()
    {
        return thermalSequenceRecorderACS.GetLostFramesCounter();
    }

    internal ulong ElapsedMilliSeconds()
    {
        return thermalSequenceRecorderACS.ElapsedMilliSeconds();
    }

    /// <summary>
    /// The state comes back as a raw ulong, with no enum mapping done here.
    /// </summary>
    internal ulong GetState()
    {
        return thermalSequenceRecorderACS.GetState();
    }

    internal bool GetTimespanEnabled()
    {
        return thermalSequenceRecorderACS.GetTimespanEnabled();
    }

    internal void SetTimespanEnabled(bool value)
    {
        thermalSequenceRecorderACS.SetTimespanEnabled(value);
    }

    internal ulong GetTimespanInMilliSeconds()
    {
        return thermalSequenceRecorderACS.GetTimespanInMilliSeconds();
    }

    /// <summary>
    /// The value is in milliseconds, so a five-second span is 5000.
    /// </summary>
    internal void SetTimespanInMilliSeconds(ulong milliSeconds)
    {
        thermalSequenceRecorderACS.SetTimespanInMilliSeconds(milliSeconds);
    }

    internal bool GetPrerecordingEnabled()
    {
        return thermalSequenceRecorderACS.GetPrerecordingEnabled();
    }

    internal void SetPrerecordingEnabled(bool value)
    {
        thermalSequenceRecorderACS.SetPrerecordingEnabled(value);
    }

    internal ulong GetPrerecordingMaxFrames()
    {
        return thermalSequenceRecorderACS.GetPrerecordingMaxFrames();
    }

    /// <summary>
    /// This limit is a number of frames, not a time span.
    /// </summary>
    internal void SetPrerecordingMaxFrames(ulong maxFrames)
    {
        thermalSequenceRecorderACS.SetPrerecordingMaxFrames(maxFrames);
    }

    internal ulong GetSizeCircularBuffer()
    {
        return thermalSequenceRecorderACS.GetSizeCircularBuffer();
    }

    internal void SetSizeCircularBuffer(ulong maxFrames)
    {
        thermalSequenceRecorderACS.SetSizeCircularBuffer(maxFrames);
    }

    internal ulong GetEncoding()
    {
        return thermalSequenceRecorderACS.GetEncoding();
    }

    /// <summary>
    /// Encoding and quality are raw ulong values passed through unchanged; their meaning is set by
    /// the wrapper.
    /// </summary>
    internal void SetEncoding(ulong encoding)
    {
        thermalSequenceRecorderACS.SetEncoding(encoding);
    }

    internal ulong GetQuality()
    {
        return thermalSequenceRecorderACS.GetQuality();
    }

    internal void SetQuality(ulong quality)
    {
        thermalSequenceRecorderACS.SetQuality(quality);
    }
}
