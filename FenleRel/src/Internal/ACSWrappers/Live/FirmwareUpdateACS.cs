/*
 * Drives firmware updates through a native remote-control handle: reading update status, starting
 * an update from a list of file paths, cancelling it and rebooting the device into an operating
 * mode. Each action has a blocking form that returns the native error and a callback form. The
 * callback forms pair both handlers with one PendingCall and pass each through call.Keep before
 * handing them to native code.
 */
using FenleRel.Exceptions;
using FenleRel.Internal.Utils;
using FenleRel.Internal.DllImport.Live;

namespace FenleRel.Internal.ACSWrappers.Live;

internal class FirmwareUpdateACS
{
    readonly nint nativeRemote;

    internal FirmwareUpdateACS(nint remoteControl)
    {
        nativeRemote = remoteControl;
    }

    internal int GetUpdateStatus()
    {
        return PropertyACS.GetIntSync(UpdateStatusProperty());
    }

    internal void GetUpdateStatus(Action<int> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetIntAsync(UpdateStatusProperty(), onReceived, onError, PropertyACS.IdentityAdapter<int>);
    }

    /// <summary>
    /// The path list is copied to an array and its count is sent alongside it, so an empty list
    /// sends a count of 0.
    /// </summary>
    internal void UpdateFirmwareAsync(List<string> paths, Action onCompletion, Action<Exception> onError)
    {
        var call = new PendingCall();
        FirmwareUpdateImport.ACS_Remote_FirmwareUpdate_updateFirmware_execute(nativeRemote, paths.ToArray(), (UIntPtr)paths.Count, call.Keep(PropertyACS.wrapOnCompletion(call.Answer(onCompletion))), call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), PropertyACS.NoContext);
        ErrorException.CheckExceptionStatus();
    }

    internal ErrorACS UpdateFirmware(
        List<string> paths)
    {
        var nativeError = FirmwareUpdateImport.ACS_Remote_FirmwareUpdate_updateFirmware_executeSync(nativeRemote, paths.ToArray(), (UIntPtr)paths.Count);
        var error = new ErrorACS(nativeError);
        ErrorException.CheckExceptionStatus();

        return error;
    }

    internal void CancelUpdate(
        Action onCompletion,
        Action<Exception> onError)
    {
        // The completion and error handlers share this one PendingCall, so both belong to the same
        // cancel request.
        var call = new PendingCall();
        FirmwareUpdateImport.ACS_Remote_FirmwareUpdate_cancelUpdate_execute(nativeRemote, call.Keep(PropertyACS.wrapOnCompletion(call.Answer(onCompletion))), call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), PropertyACS.NoContext);
        ErrorException.CheckExceptionStatus();
    }

    /// <summary>
    /// Unlike UpdateFirmware, this returns the raw ACS_Error without wrapping it in ErrorACS.
    /// </summary>
    internal ACS_Error CancelUpdate()
    {
        var nativeError = FirmwareUpdateImport.ACS_Remote_FirmwareUpdate_cancelUpdate_executeSync(nativeRemote);
        ErrorException.CheckExceptionStatus();

        return nativeError;
    }

    internal void RebootDeviceIntoMode(
        OperatingMode mode,
        Action onCompletion,
        Action<Exception> onError)
    {
        var call = new PendingCall();
        // The mode travels as its underlying int value.
        FirmwareUpdateImport.ACS_Remote_FirmwareUpdate_rebootDeviceIntoMode_execute(nativeRemote, (int)mode, call.Keep(PropertyACS.wrapOnCompletion(call.Answer(onCompletion))), call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), PropertyACS.NoContext);
        ErrorException.CheckExceptionStatus();
    }

    internal ACS_Error RebootDeviceIntoMode(
        OperatingMode mode)
    {
        var nativeError = FirmwareUpdateImport.ACS_Remote_FirmwareUpdate_rebootDeviceIntoMode_executeSync(nativeRemote, (int)mode);
        ErrorException.CheckExceptionStatus();

        return nativeError;
    }

    /// <summary>
    /// The handle is fetched anew on every status read rather than kept.
    /// </summary>
    nint UpdateStatusProperty()
    {
        nint nativeProperty = FirmwareUpdateImport.ACS_Remote_FirmwareUpdate_updateStatus(nativeRemote);
        ErrorException.CheckExceptionStatus();

        return nativeProperty;
    }
}
