/*
 * Wraps one native recorder handle, through which recording to a path is started, paused, resumed
 * and stopped, and frame counts, elapsed time and state are read. A settings object is built over
 * the same handle. Every call checks the native error status right after, so failures surface as
 * exceptions where the call was made. Disposal frees the handle, whichever constructor supplied
 * it.
 */
using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Live;
using FenleRel.Internal.Utils;

namespace FenleRel.Internal.ACSWrappers;

internal class RecorderACS : DisposableObject
{
    private readonly nint nativeRecorder;

    /// <summary>
    /// Allocates a new native recorder; the status check runs before Settings is built, so a failed
    /// allocation throws without creating a settings wrapper.
    /// </summary>
    internal RecorderACS()
    {
        nativeRecorder = RecorderImport.ACS_Recorder_alloc();
        ErrorException.CheckExceptionStatus();
        
        Settings = new RecorderSettingsACS(nativeRecorder);
    }

    /// <summary>
    /// Adopts an existing handle, which is still freed when this object is disposed.
    /// </summary>
    internal RecorderACS(nint recorder)
    {
        nativeRecorder = recorder;

        Settings = new RecorderSettingsACS(nativeRecorder);
    }

    /// <summary>
    /// Shares the recorder handle without owning it, so it must not be used after this recorder is
    /// disposed.
    /// </summary>
    public RecorderSettingsACS Settings { get; }

    internal void Start(string destinationPath)
    {
        RecorderImport.ACS_Recorder_start(nativeRecorder, CStringMarshaler.ToUtf8CString(destinationPath));
        ErrorException.CheckExceptionStatus();
    }

    internal void Stop()
    {
        RecorderImport.ACS_Recorder_stop(nativeRecorder);
        ErrorException.CheckExceptionStatus();
    }

    internal void Pause()
    {
        RecorderImport.ACS_Recorder_pause(nativeRecorder);
        ErrorException.CheckExceptionStatus();
    }

    internal void Resume()
    {
        RecorderImport.ACS_Recorder_resume(nativeRecorder);
        ErrorException.CheckExceptionStatus();
    }

    internal long GetFrameCounter()
    {
        var value = RecorderImport.ACS_Recorder_getFrameCounter(nativeRecorder);
        ErrorException.CheckExceptionStatus();
        return (long)value;
    }

    internal long GetLostFramesCounter()
    {
        var value = RecorderImport.ACS_Recorder_getLostFramesCounter(nativeRecorder);
        ErrorException.CheckExceptionStatus();
        return (long)value;
    }

    internal long ElapsedMilliseconds()
    {
        var value = RecorderImport.ACS_Recorder_elapsedMilliSeconds(nativeRecorder);
        ErrorException.CheckExceptionStatus();
        return (long)value;
    }

    internal RecorderState GetState()
    {
        var value = RecorderImport.ACS_Recorder_getState(nativeRecorder);
        ErrorException.CheckExceptionStatus();
        return (RecorderState)value;
    }

    protected override void DisposeUnmanagedResources()
    {
        RecorderImport.ACS_Recorder_free(nativeRecorder);
            
        base.DisposeUnmanagedResources();
    }
}
