namespace FenleRel.Internal.ACSWrappers.Live;

using System;
using Exceptions;
using Image;
using FenleRel.Internal;
using FenleRel.Internal.DllImport.Image;
using FenleRel.Internal.DllImport.Live;

/// <summary>
/// Wraps the scale properties of one remote camera handle. Each getter and setter comes in a
/// blocking form and a callback form, and both resolve the native property handle again on every
/// call.
/// </summary>
internal class ScaleACS
{
    /// <summary>
    /// The remote handle is stored as given and never freed here, so the caller keeps ownership and
    /// must keep it alive while this wrapper is used.
    /// </summary>
    private readonly IntPtr nativeRemote;
    
    internal ScaleACS(IntPtr remote)
    {
        nativeRemote = remote;
    }

    internal bool GetAutoAdjust()
    {
        return PropertyACS.GetBoolSync(autoAdjustProperty());
    }

    /// <summary>
    /// The callback form returns as soon as the request is queued, and the result or exception
    /// arrives later through onReceived or onError.
    /// </summary>
    internal void GetAutoAdjust(Action<bool> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetBoolAsync(autoAdjustProperty(), onReceived, onError);
    }

    internal void SetAutoAdjust(bool newValue)
    {
        PropertyACS.SetBoolSync(autoAdjustProperty(), newValue);
    }

    internal void SetAutoAdjust(bool newValue, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetBoolAsync(autoAdjustProperty(), newValue, onCompletion, onError);
    }

    /// <summary>
    /// Min and max are sent to the device as separate properties, so a caller that changes both
    /// sends two independent requests.
    /// </summary>
    internal ThermalValue GetScaleMin()
    {
        return PropertyACS.GetThermalValueSync(scaleMinProperty());
    }

    internal void GetScaleMin(Action<ThermalValue> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetThermalValueAsync(scaleMinProperty(), onReceived, onError);
    }

    internal void SetScaleMin(ThermalValue newValue)
    {
        PropertyACS.SetThermalValueSync(scaleMinProperty(), newValue);
    }

    internal void SetScaleMin(ThermalValue newValue, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetThermalValueAsync(scaleMinProperty(), newValue, onCompletion, onError);
    }

    internal ThermalValue GetScaleMax()
    {
        return PropertyACS.GetThermalValueSync(scaleMaxProperty());
    }

    internal void GetScaleMax(Action<ThermalValue> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetThermalValueAsync(scaleMaxProperty(), onReceived, onError);
    }

    internal void SetScaleMax(ThermalValue newValue)
    {
        PropertyACS.SetThermalValueSync(scaleMaxProperty(), newValue);
    }

    internal void SetScaleMax(ThermalValue newValue, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetThermalValueAsync(scaleMaxProperty(), newValue, onCompletion, onError);
    }

    /// <summary>
    /// The range is read and written as one TemperatureRange value, not as separate bounds.
    /// </summary>
    internal TemperatureRange GetTemperatureRange()
    {
        return PropertyACS.GetTemperatureRangeSync(rangeProperty());
    }

    internal void GetTemperatureRange(Action<TemperatureRange> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetTemperatureRangeAsync(rangeProperty(), onReceived, onError);
    }

    internal void SetTemperatureRange(TemperatureRange newValue)
    {
        PropertyACS.SetTemperatureRangeSync(rangeProperty(), newValue);
    }

    internal void SetTemperatureRange(TemperatureRange newValue, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetTemperatureRangeAsync(rangeProperty(), newValue, onCompletion, onError);
    }

    internal bool GetScaleActive()
    {
        return PropertyACS.GetBoolSync(scaleActiveProperty());
    }

    internal void GetScaleActive(Action<bool> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetBoolAsync(scaleActiveProperty(), onReceived, onError);
    }

    internal void SetScaleActive(bool newValue)
    {
        PropertyACS.SetBoolSync(scaleActiveProperty(), newValue);
    }

    internal void SetScaleActive(bool newValue, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetBoolAsync(scaleActiveProperty(), newValue, onCompletion, onError);
    }

    /// <summary>
    /// Each property accessor checks for a native error straight after the lookup, so a bad remote
    /// handle throws here before any get or set is attempted.
    /// </summary>
    private IntPtr autoAdjustProperty()
    {
        IntPtr property = ScaleImport.ACS_Remote_Scale_autoAdjust(nativeRemote);
        ErrorException.CheckExceptionStatus();

        return property;
    }

    private IntPtr scaleMinProperty()
    {
        IntPtr property = ScaleImport.ACS_Remote_Scale_min(nativeRemote);
        ErrorException.CheckExceptionStatus();

        return property;
    }

    private IntPtr scaleMaxProperty()
    {
        IntPtr property = ScaleImport.ACS_Remote_Scale_max(nativeRemote);
        ErrorException.CheckExceptionStatus();

        return property;
    }

    private IntPtr rangeProperty()
    {
        IntPtr property = ScaleImport.ACS_Remote_Scale_range(nativeRemote);
        ErrorException.CheckExceptionStatus();

        return property;
    }

    private IntPtr scaleActiveProperty()
    {
        IntPtr property = ScaleImport.ACS_Remote_Scale_active(nativeRemote);
        ErrorException.CheckExceptionStatus();

        return property;
    }
}
