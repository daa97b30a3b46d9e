/*
 * Reads and writes recorder options (time span limit, prerecording, circular buffer size, encoding
 * and quality) through a RecorderSettingsACS. No value is stored here, so each getter reflects the
 * wrapper's current state and each setter takes effect only through it.
 */
using FenleRel.Internal.ACSWrappers;

namespace FenleRel.Live;

public class RecorderSettings
{
    private readonly RecorderSettingsACS settingsACS;

    internal RecorderSettings(RecorderSettingsACS recorderSettings)
    {
        settingsACS = recorderSettings;
    }

    public bool GetTimeSpanEnabled()
    {
        return settingsACS.GetTimeSpanEnabled();
    }

    public void SetTimeSpanEnabled(bool value)
    {
        settingsACS.SetTimeSpanEnabled(value);
    }

    public int GetTimeSpanInMilliSeconds()
    {
        return settingsACS.GetTimeSpanInMilliSeconds();
    }

    /// <summary>
    /// The milliseconds are passed as an int with no check, so zero or negative values reach the
    /// wrapper unchanged.
    /// </summary>
    public void SetTimeSpanInMilliSeconds(int value)
    {
        settingsACS.SetTimeSpanInMilliSeconds(value);
    }

    public bool GetPrerecordingEnabled()
    {
        return settingsACS.GetPrerecordingEnabled();
    }

    public void SetPrerecordingEnabled(bool value)
    {
        settingsACS.SetPrerecordingEnabled(value);
    }

    public int GetPrerecordingMaxFrames()
    {
        return settingsACS.GetPrerecordingMaxFrames();
    }

    public void SetPrerecordingMaxFrames(int maxFrames)
    {
        settingsACS.SetPrerecordingMaxFrames(maxFrames);
    }

    public long GetCircularBufferSize()
    {
        return settingsACS.GetCircularBufferSize();
    }

    /// <summary>
    /// Unlike the time span and frame limits, the buffer size is a long.
    /// </summary>
    public void SetCircularBufferSize(long value)
    {
        settingsACS.SetCircularBufferSize(value);
    }

    public Encoding GetEncoding()
    {
        return settingsACS.GetEncoding();
    }

    public void SetEncoding(Encoding encoding)
    {
        settingsACS.SetEncoding(encoding);
    }

    public CompressMethod GetQuality()
    {
        return settingsACS.GetQuality();
    }

    /// <summary>
    /// Quality is typed as CompressMethod, so these methods exchange a compression method value
    /// rather than a number.
    /// </summary>
    public void SetQuality(CompressMethod quality)
    {
        settingsACS.SetQuality(quality);
    }
}
