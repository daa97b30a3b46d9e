/*
 * Controls a recording session (start, stop, pause, resume, frame counters, elapsed time) by
 * forwarding to a RecorderACS, and exposes its options through a RecorderSettings object built
 * once at construction.
 */
using FenleRel.Internal.ACSWrappers;

namespace FenleRel.Live;

public class Recorder
{
    private readonly RecorderACS recorderACS;

    internal Recorder(RecorderACS recorder)
    {
        recorderACS = recorder;
        // Built once from the wrapper's Settings, so the Settings property always returns this
        // same object.
        Settings = new RecorderSettings(recorderACS.Settings);
    }

    public void Start(string destinationPath)
    {
        recorderACS.Start(destinationPath);
    }

    public void Stop()
    {
        recorderACS.Stop();
    }

    public void Pause()
    {
        recorderACS.Pause();
    }

    public void Resume()
    {
        recorderACS.Resume();
    }

    public long GetFrameCounter()
    {
        return recorderACS.GetFrameCounter();
    }

    public long GetLostFramesCounter()
    {
        return recorderACS.GetLostFramesCounter();
    }

    public long ElapsedMilliseconds()
    {
        return recorderACS.ElapsedMilliseconds();
    }

    private RecorderState GetState()
    {
        return recorderACS.GetState();
    }

    public RecorderSettings Settings { get; }
}
