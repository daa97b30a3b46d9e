/*
 * Wraps the scale settings reached through a native remote handle: auto-adjust, minimum, maximum,
 * temperature range and whether the scale is active. Each setting has a blocking get and set plus
 * callback-based overloads, all forwarded to PropertyACS together with a property handle. The
 * handle is looked up anew on every call through one of the private property methods, which query
 * ScaleImport with the stored remote pointer and run ErrorException.CheckExceptionStatus before
 * the handle is passed on. No handle is kept in a field, so the remote pointer is the only state.
 */
namespace FenleRel.Internal.ACSWrappers.Live;

using System;
using Exceptions;
using Image;
using FenleRel.Internal;
using FenleRel.Internal.DllImport.Image;
using FenleRel.Internal.DllImport.Live;

internal class ScaleACS
{
    private readonly IntPtr nativeRemote;
    
    internal ScaleACS(IntPtr remote)
    {
        nativeRemote = remote;
    }

    /// <summary>
    /// The property lookup and its status check run first, then PropertyACS reads the bool
    /// synchronously.
    /// </summary>
    internal bool GetAutoAdjust()
    {
        return PropertyACS.GetBoolSync(AutoAdjustProperty());
    }

    /// <summary>
    /// The value comes back only through onReceived and a failure only through onError; this
    /// overload returns nothing itself.
    /// </summary>
    internal void GetAutoAdjust(Action<bool> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetBoolAsync(AutoAdjustProperty(), onReceived, onError);
    }

    internal void SetAutoAdjust(bool newValue)
    {
        PropertyACS.SetBoolSync(AutoAdjustProperty(), newValue);
    }

    /// <summary>
    /// Completion is reported through onCompletion and failure through onError, after the same
    /// property lookup as the blocking setter.
    /// </summary>
    internal void SetAutoAdjust(bool newValue, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetBoolAsync(AutoAdjustProperty(), newValue, onCompletion, onError);
    }

    /// <summary>
    /// Min and max go to separate property handles, and neither method reads the other's value.
    /// </summary>
    internal ThermalValue GetScaleMin()
    {
        return PropertyACS.GetThermalValueSync(ScaleMinProperty());
    }

    internal void GetScaleMin(Action<ThermalValue> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetThermalValueAsync(ScaleMinProperty(), onReceived, onError);
    }

    internal void SetScaleMin(ThermalValue newValue)
    {
        PropertyACS.SetThermalValueSync(ScaleMinProperty(), newValue);
    }

    internal void SetScaleMin(ThermalValue newValue, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetThermalValueAsync(ScaleMinProperty(), newValue, onCompletion, onError);
    }

    internal ThermalValue GetScaleMax()
    {
        return PropertyACS.GetThermalValueSync(ScaleMaxProperty());
    }

    internal void GetScaleMax(Action<ThermalValue> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetThermalValueAsync(ScaleMaxProperty(), onReceived, onError);
    }

    internal void SetScaleMax(ThermalValue newValue)
    {
        PropertyACS.SetThermalValueSync(ScaleMaxProperty(), newValue);
    }

    internal void SetScaleMax(ThermalValue newValue, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetThermalValueAsync(ScaleMaxProperty(), newValue, onCompletion, onError);
    }

    /// <summary>
    /// The range travels as one TemperatureRange value through its own property, separate from the
    /// min and max handles.
    /// </summary>
    internal TemperatureRange GetTemperatureRange()
    {
        return PropertyACS.GetTemperatureRangeSync(RangeProperty());
    }

    internal void GetTemperatureRange(Action<TemperatureRange> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetTemperatureRangeAsync(RangeProperty(), onReceived, onError);
    }

    internal void SetTemperatureRange(TemperatureRange newValue)
    {
        PropertyACS.SetTemperatureRangeSync(RangeProperty(), newValue);
    }

    internal void SetTemperatureRange(TemperatureRange newValue, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetTemperatureRangeAsync(RangeProperty(), newValue, onCompletion, onError);
    }

    /// <summary>
    /// The active flag uses the same PropertyACS bool calls as auto-adjust, on a different handle.
    /// </summary>
    internal bool GetScaleActive()
    {
        return PropertyACS.GetBoolSync(ScaleActiveProperty());
    }

    internal void GetScaleActive(Action<bool> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetBoolAsync(ScaleActiveProperty(), onReceived, onError);
    }

    internal void SetScaleActive(bool newValue)
    {
        PropertyACS.SetBoolSync(ScaleActiveProperty(), newValue);
    }

    internal void SetScaleActive(bool newValue, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetBoolAsync(ScaleActiveProperty(), newValue, onCompletion, onError);
    }

    /// <summary>
    /// Called once per public method call, so each get or set makes this lookup first and then the
    /// PropertyACS access.
    /// </summary>
    private IntPtr AutoAdjustProperty()
    {
        IntPtr property = ScaleImport.ACS_Remote_Scale_autoAdjust(nativeRemote);
        ErrorException.CheckExceptionStatus();

        return property;
    }

    private IntPtr ScaleMinProperty()
    {
        IntPtr property = ScaleImport.ACS_Remote_Scale_min(nativeRemote);
        ErrorException.CheckExceptionStatus();

        return property;
    }

    private IntPtr ScaleMaxProperty()
    {
        IntPtr property = ScaleImport.ACS_Remote_Scale_max(nativeRemote);
        ErrorException.CheckExceptionStatus();

        return property;
    }

    private IntPtr RangeProperty()
    {
        IntPtr property = ScaleImport.ACS_Remote_Scale_range(nativeRemote);
        ErrorException.CheckExceptionStatus();

        return property;
    }

    /// <summary>
    /// Same lookup shape as the other helpers, for the active flag.
    /// </summary>
    private IntPtr ScaleActiveProperty()
    {
        IntPtr property = ScaleImport.ACS_Remote_Scale_active(nativeRemote);
        ErrorException.CheckExceptionStatus();

        return property;
    }
}
