/*
 * Exposes a camera's calibration controls over a native remote-control handle: running a NUC and
 * reading or writing the NUC state, shutter state and NUC interval. Each value is reached in two
 * steps. A private helper first asks native code for a property handle, and PropertyACS then reads
 * or writes that handle, either blocking or with callbacks. The handle is fetched anew on every
 * call and never cached.
 */
using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Live;
using FenleRel.Internal.Utils;
using FenleRel.Internal.ACSWrappers;

namespace FenleRel.Internal.ACSWrappers.Live;

internal class CalibrationACS
{
    /// <summary>
    /// Borrowed remote-control handle. This class has no release logic for it, so it must stay
    /// valid for as long as the wrapper is used.
    /// </summary>
    private readonly nint nativeRemoteControl;

    internal CalibrationACS(nint remoteControl)
    {
        nativeRemoteControl = remoteControl;
    }

    /// <summary>
    /// Starts the NUC without waiting and without callbacks, so the caller learns nothing of its
    /// outcome here.
    /// </summary>
    internal void NucAsync()
    {
        CalibrationImport.ACS_Remote_Calibration_nuc_execute(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();
    }

    /// <summary>
    /// Blocks until native code reports the outcome, which is handed back as an ErrorACS value for
    /// the caller to inspect.
    /// </summary>
    internal ErrorACS Nuc()
    {
        var nativeError = CalibrationImport.ACS_Remote_Calibration_nuc_executeSync(nativeRemoteControl);
        var error = new ErrorACS(nativeError);
        ErrorException.CheckExceptionStatus();

        return error;
    }

    internal int GetNucState()
    {
        return PropertyACS.GetIntSync(NucStateProperty());
    }

    internal void GetNucState(Action<int> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetIntAsync(NucStateProperty(), onReceived, onError, PropertyACS.IdentityAdapter<int>);
    }

    internal int GetShutterState()
    {
        return PropertyACS.GetIntSync(ShutterStateProperty());
    }

    internal void GetShutterState(Action<int> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetIntAsync(ShutterStateProperty(), onReceived, onError, PropertyACS.IdentityAdapter<int>);
    }

    internal int GetNucInterval()
    {
        return PropertyACS.GetIntSync(NucIntervalSecondsProperty());
    }

    internal void GetNucInterval(Action<int> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetIntAsync(NucIntervalSecondsProperty(), onReceived, onError, PropertyACS.IdentityAdapter<int>);
    }

    /// <summary>
    /// The int goes unchanged to a native property whose accessor is named in seconds.
    /// </summary>
    internal void SetNucInterval(int newInterval)
    {
        PropertyACS.SetIntSync(NucIntervalSecondsProperty(), newInterval);
    }

    internal void SetNucInterval(int newInterval, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetIntAsync(NucIntervalSecondsProperty(), newInterval, onCompletion, onError);
    }

    nint NucStateProperty()
    {
        nint nativeProperty = CalibrationImport.ACS_Remote_Calibration_nucState(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();

        return nativeProperty;
    }

    nint ShutterStateProperty()
    {
        nint nativeProperty = CalibrationImport.ACS_Remote_Calibration_shutterState(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();

        return nativeProperty;
    }

    nint NucIntervalSecondsProperty()
    {
        nint nativeProperty = CalibrationImport.ACS_Remote_Calibration_nucIntervalSeconds(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();

        return nativeProperty;
    }
}
