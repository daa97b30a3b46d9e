/*
 * Wraps the system settings and commands reached through a native remote handle: time, time zone
 * name, whether the system is up, factory reset and reboot. Blocking versions call the native sync
 * function and return its value; most callback versions build a PendingCall, pass each user
 * callback through call.Answer, a PropertyACS wrapper and call.Keep, and hand the result to the
 * native asynchronous function with PropertyACS.NoContext. Each native call is followed by
 * ErrorException.CheckExceptionStatus, and property handles are fetched again on every call by the
 * private methods at the end.
 */
namespace FenleRel.Internal.ACSWrappers.Live;

using System;
using Exceptions;
using FenleRel.Internal.DllImport.Live;
using FenleRel.Internal.Utils;
using FenleRel.Internal.DllImport.Tools;

internal class SystemACS
{
    private readonly IntPtr nativeRemote;

    public SystemACS(IntPtr remote)
    {
        nativeRemote = remote;
    }

    internal DateTime? GetTime()
    {
        // The native time structure is converted by Utils.ToDateTime before the status check runs.
        DateTime? time = Utils.ToDateTime(PropertyImport.ACS_Property_Tm_getSync(TimeProperty()));
        ErrorException.CheckExceptionStatus();

        return time;
    }

    internal void GetTime(Action<DateTime?> onReceived, Action<Exception> onError)
    {
        // One PendingCall serves both callbacks of this request; each callback goes through
        // call.Answer before wrapping and through call.Keep after.
        var call = new PendingCall();
        PropertyImport.ACS_Property_Tm_get(TimeProperty(), call.Keep(PropertyACS.wrapOnReceived(call.Answer(onReceived))),
            call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), PropertyACS.NoContext);

        ErrorException.CheckExceptionStatus();
    }

    internal void SetTime(DateTime newTime)
    {
        // The DateTime is converted with Utils.ToTm, the reverse direction of the conversion used
        // by GetTime.
        PropertyImport.ACS_Property_Tm_setSync(TimeProperty(), Utils.ToTm(newTime));
        ErrorException.CheckExceptionStatus();
    }

    internal void SetTime(DateTime newTime, Action onCompletion, Action<Exception> onError)
    {
        var call = new PendingCall();
        PropertyImport.ACS_Property_Tm_set(TimeProperty(), Utils.ToTm(newTime), call.Keep(PropertyACS.wrapOnCompletion(call.Answer(onCompletion))),
            call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), PropertyACS.NoContext);
        ErrorException.CheckExceptionStatus();
    }

    internal String GetTimeZoneName()
    {
        // Gets the property handle inline instead of through TimeZoneNameProperty, so one status
        // check covers both the lookup and the read.
        String name = PropertyACS.GetACSStringSync(SystemImport.ACS_Remote_System_timeZoneName(nativeRemote));
        ErrorException.CheckExceptionStatus();

        return name;
    }

    internal void GetTimeZoneName(Action<String> onReceived, Action<Exception> onError)
    {
        var call = new PendingCall();
        // Strings use the string-specific receive wrapper with PropertyACS.IdentityAdapter as its
        // adapter, unlike the bool and time reads.
        PropertyImport.ACS_Property_String_get(TimeZoneNameProperty(), call.Keep(PropertyACS.wrapOnReceived_ACS_String(call.Answer(onReceived), PropertyACS.IdentityAdapter)), call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), PropertyACS.NoContext);

        ErrorException.CheckExceptionStatus();
    }

    internal void SetTimeZoneName(String timeZoneName)
    {
        PropertyACS.SetACSStringSync(TimeZoneNameProperty(), timeZoneName);
        ErrorException.CheckExceptionStatus();
    }

    internal void SetTimeZoneName(String timeZoneName, Action onCompletion, Action<Exception> onError)
    {
        // Leaves the whole callback setup to PropertyACS instead of building a PendingCall here.
        PropertyACS.SetACSStringAsync(TimeZoneNameProperty(), timeZoneName, onCompletion, onError);
        ErrorException.CheckExceptionStatus();
    }

    internal bool GetIsSystemUp()
    {
        bool isSystemUp = PropertyImport.ACS_Property_Bool_getSync(SystemUpProperty());
        ErrorException.CheckExceptionStatus();

        return isSystemUp;
    }

    internal void GetIsSystemUp(Action<bool> onReceived, Action<Exception> onError)
    {
        var call = new PendingCall();
        PropertyImport.ACS_Property_Bool_get(SystemUpProperty(), call.Keep(PropertyACS.wrapOnReceived(call.Answer(onReceived))),
            call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), PropertyACS.NoContext);
        ErrorException.CheckExceptionStatus();
    }

    internal ErrorACS FactoryReset()
    {
        // The native result is wrapped in an ErrorACS and handed back to the caller, apart from
        // the status check.
        var error = new ErrorACS(SystemImport.ACS_Remote_System_factoryReset_executeSync(nativeRemote));
        ErrorException.CheckExceptionStatus();

        return error;
    }

    internal void FactoryResetAsync(Action onCompletion, Action<Exception> onError)
    {
        var call = new PendingCall();
        // Calls the command directly on the remote pointer, with no property handle, and sets up
        // completion and error callbacks as in GetTime.
        SystemImport.ACS_Remote_System_factoryReset_execute(nativeRemote, call.Keep(PropertyACS.wrapOnCompletion(call.Answer(onCompletion))),
            call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), PropertyACS.NoContext);

        ErrorException.CheckExceptionStatus();
    }

    /// <summary>
    /// Same pattern as FactoryReset.
    /// </summary>
    internal ErrorACS Reboot()
    {
        var error = new ErrorACS(SystemImport.ACS_Remote_System_reboot_executeSync(nativeRemote));
        ErrorException.CheckExceptionStatus();

        return error;
    }

    internal void RebootAsync(Action onCompletion, Action<Exception> onError)
    {
        var call = new PendingCall();
        SystemImport.ACS_Remote_System_reboot_execute(nativeRemote, call.Keep(PropertyACS.wrapOnCompletion(call.Answer(onCompletion))),
            call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), PropertyACS.NoContext);

        ErrorException.CheckExceptionStatus();
    }

    private IntPtr TimeProperty()
    {
        // Each call asks SystemImport for the handle again; nothing is cached between calls.
        IntPtr property = SystemImport.ACS_Remote_System_time(nativeRemote);
        ErrorException.CheckExceptionStatus();

        return property;
    }

    private IntPtr TimeZoneNameProperty()
    {
        IntPtr property = SystemImport.ACS_Remote_System_timeZoneName(nativeRemote);
        ErrorException.CheckExceptionStatus();

        return property;
    }

    private IntPtr SystemUpProperty()
    {
        var property = SystemImport.ACS_Remote_System_isSystemUp(nativeRemote);
        ErrorException.CheckExceptionStatus();

        return property;
    }
}
