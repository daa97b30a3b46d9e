using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Live;
using FenleRel.Internal.Utils;
using FenleRel.Internal.ACSWrappers;

namespace FenleRel.Internal.ACSWrappers.Live;

/// <summary>
/// Wraps the calibration part of a native remote control. It keeps only the handle and never frees
/// it, so the remote control's owner must keep it alive for as long as this object is used.
/// </summary>
internal class CalibrationACS
{
    readonly private nint nativeReference;

    internal CalibrationACS(nint remoteControl)
    {
        nativeReference = remoteControl;
    }

    /// <summary>
    /// Starts shutter calibration and returns at once. Only errors raised while queuing the call
    /// surface here.
    /// </summary>
    internal void NucAsync()
    {
        CalibrationImport.ACS_Remote_Calibration_nuc_execute(nativeReference);
        ErrorException.CheckExceptionStatus();
    }

    /// <summary>
    /// Blocks until calibration finishes. The native error is returned as a value rather than
    /// thrown. Only a pending native exception status throws.
    /// </summary>
    internal ErrorACS Nuc()
    {
        var nativeError = CalibrationImport.ACS_Remote_Calibration_nuc_executeSync(nativeReference);
        var error = new ErrorACS(nativeError);
        ErrorException.CheckExceptionStatus();

        return error;
    }

    internal int GetNucState()
    {
        // The property handle is fetched again on every call, so nothing is cached that could go
        // stale.
        var intProperty = nucStateProperty();

        return PropertyACS.GetIntSync(intProperty);
    }

    internal void GetNucState(Action<int> onReceived, Action<Exception> onError)
    {
        var intProperty = nucStateProperty();

        PropertyACS.GetIntAsync(intProperty, onReceived, onError, PropertyACS.IdentityAdapter<int>);

        return;
    }

    internal int GetShutterState()
    {
        var intProperty = shutterStateProperty();

        return PropertyACS.GetIntSync(intProperty);
    }

    internal void GetShutterState(Action<int> onReceived, Action<Exception> onError)
    {
        var intProperty = shutterStateProperty();

        PropertyACS.GetIntAsync(intProperty, onReceived, onError, PropertyACS.IdentityAdapter<int>);

        return;
    }

    internal int GetNucInterval()
    {
        var intProperty = nucIntervalSecondsProperty();

        return PropertyACS.GetIntSync(intProperty);
    }

    internal void GetNucInterval(Action<int> onReceived, Action<Exception> onError)
    {
        var intProperty = nucIntervalSecondsProperty();

        PropertyACS.GetIntAsync(intProperty, onReceived, onError, PropertyACS.IdentityAdapter<int>);

        return;
    }

    /// <summary>
    /// The value is passed to the native property unchanged, with no range check on this side.
    /// </summary>
    internal void SetNucInterval(int newInterval)
    {
        var intProperty = nucIntervalSecondsProperty();

        PropertyACS.SetIntSync(intProperty, newInterval);

        return;
    }

    internal void SetNucInterval(int newInterval, Action onCompletion, Action<Exception> onError)
    {
        var intProperty = nucIntervalSecondsProperty();
        PropertyACS.SetIntAsync(intProperty, newInterval, onCompletion, onError);

        return;
    }

    /// <summary>
    /// Each property accessor checks the native status right after the lookup, so a failed lookup
    /// throws before a bad handle reaches the property calls.
    /// </summary>
    nint nucStateProperty()
    {
        nint nativeProperty = CalibrationImport.ACS_Remote_Calibration_nucState(nativeReference);
        ErrorException.CheckExceptionStatus();

        return nativeProperty;
    }

    nint shutterStateProperty()
    {
        nint nativeProperty = CalibrationImport.ACS_Remote_Calibration_shutterState(nativeReference);
        ErrorException.CheckExceptionStatus();

        return nativeProperty;
    }

    nint nucIntervalSecondsProperty()
    {
        nint nativeProperty = CalibrationImport.ACS_Remote_Calibration_nucIntervalSeconds(nativeReference);
        ErrorException.CheckExceptionStatus();

        return nativeProperty;
    }
}
