/*
 * Wraps one per-mode control handle of the fire camera. It exposes the mode's visibility, its
 * availability, its selected temperature range and its list of available ranges. Each accessor
 * fetches the matching native property handle through a private helper that checks the native
 * status. It then reads or writes that property through PropertyACS, or through PropertyImport for
 * the range list. Availability and the range list are only read; visibility and the range can be
 * read and written, each in a sync form and a callback form.
 */
using System;
using System.Collections.Generic;
using FenleRel.Exceptions;
using FenleRel.Internal.Utils;
using FenleRel.Internal.DllImport.FireCamera;
using FenleRel.Internal.DllImport.Tools;

namespace FenleRel.Internal.ACSWrappers.FireCamera;

internal class FireCameraModeControlACS
{
    /// <summary>
    /// The handle is stored as given; the class is not disposable and holds no cleanup for it.
    /// </summary>
    private readonly nint nativeModeControl;

    public FireCameraModeControlACS(nint modeControl)
    {
        nativeModeControl = modeControl;
    }

    public bool GetVisible()
    {
        return PropertyACS.GetBoolSync(VisibleProperty());
    }

    public void GetVisible(Action<bool> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetBoolAsync(VisibleProperty(), onReceived, onError);
    }

    public void SetVisible(bool value)
    {
        PropertyACS.SetBoolSync(VisibleProperty(), value);
    }

    public void SetVisible(bool value, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetBoolAsync(VisibleProperty(), value, onCompletion, onError);
    }

    /// <summary>
    /// Both availability overloads only read the property; no setter is offered for it.
    /// </summary>
    public bool Available()
    {
        return PropertyACS.GetBoolSync(AvailableProperty());
    }

    public void Available(Action<bool> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetBoolAsync(AvailableProperty(), onReceived, onError);
    }

    /// <summary>
    /// The selected range is read and written as a FireCameraTemperatureRange through dedicated
    /// PropertyACS helpers rather than as an int.
    /// </summary>
    public FireCameraTemperatureRange GetRange()
    {
        return PropertyACS.GetFireCameraTemperatureRangeSync(RangeProperty());
    }

    public void GetRange(Action<FireCameraTemperatureRange> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetFireCameraTemperatureRangeAsync(RangeProperty(), onReceived, onError);
    }

    public void SetRange(FireCameraTemperatureRange newValue)
    {
        PropertyACS.SetFireCameraTemperatureRangeSync(RangeProperty(), newValue);
    }

    public void SetRange(
        FireCameraTemperatureRange newValue, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetFireCameraTemperatureRangeAsync(RangeProperty(), newValue, onCompletion, onError);
    }

    /// <summary>
    /// Items come back unconverted through PropertyACS.IdentityAdapter, because the native list
    /// items are already FireCameraTemperatureRange values. The status is checked after fetching
    /// the list and again after building the managed List.
    /// </summary>
    public List<FireCameraTemperatureRange> AvailableRanges()
    {
        var list = PropertyImport.ACS_Property_Legacy_ListFireCameraTemperatureRange_getSync(
            AvailableRangesProperty());
        ErrorException.CheckExceptionStatus();

        var result = PropertyACS.GetList(
            list, FireCameraControlImport.ACS_Legacy_ListFireCameraTemperatureRange_getSize,
            FireCameraControlImport.ACS_Legacy_ListFireCameraTemperatureRange_getItem,
            PropertyACS.IdentityAdapter);
        ErrorException.CheckExceptionStatus();

        return result;
    }

    /// <summary>
    /// Uses the same PendingCall wrapping as the camera-level list getters: both callbacks go
    /// through call.Answer, wrapOnReceived or wrapOnError, and call.Keep before reaching native
    /// code.
    /// </summary>
    public void AvailableRanges(Action<List<FireCameraTemperatureRange>> onReceived, Action<Exception> onError)
    {
        var call = new PendingCall();
        PropertyImport.ACS_Property_Legacy_ListFireCameraTemperatureRange_get(
            AvailableRangesProperty(), call.Keep(PropertyACS.wrapOnReceived(call.Answer(onReceived))), call.Keep(PropertyACS.wrapOnError(call.Answer(onError))),
            PropertyACS.NoContext);
        ErrorException.CheckExceptionStatus();
    }

    /// <summary>
    /// Property handles are fetched from the mode-control handle on each call, not cached, and the
    /// status is checked before the handle is used.
    /// </summary>
    private nint VisibleProperty()
    {
        var property = FireCameraModeControlImport.ACS_Legacy_FireCameraModeControl_visible(nativeModeControl);
        ErrorException.CheckExceptionStatus();
        return property;
    }

    private nint AvailableProperty()
    {
        var property = FireCameraModeControlImport.ACS_Legacy_FireCameraModeControl_available(nativeModeControl);
        ErrorException.CheckExceptionStatus();
        return property;
    }

    private nint RangeProperty()
    {
        var property = FireCameraModeControlImport.ACS_Legacy_FireCameraModeControl_range(nativeModeControl);
        ErrorException.CheckExceptionStatus();
        return property;
    }

    private nint AvailableRangesProperty()
    {
        var property = FireCameraModeControlImport.ACS_Legacy_FireCameraModeControl_availableRanges(nativeModeControl);
        ErrorException.CheckExceptionStatus();
        return property;
    }
}
