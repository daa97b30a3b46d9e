/*
 * Exposes the settings of a remote fire camera, held as a native remote-control handle, as typed
 * getters and setters. Most settings have four entry points: a sync get, a callback get, a sync
 * set and a callback set. Each of these goes through a private helper that fetches the native
 * property handle and checks the native status before the value is read or written through
 * PropertyACS or PropertyImport. Integer properties are cast to and from managed enums, and list
 * properties become managed Lists. Per-mode controls are handed out as new
 * FireCameraModeControlACS wrappers around handles obtained from the same remote control.
 */
using System;
using System.Collections.Generic;
using FenleRel.Exceptions;
using FenleRel.Internal.Utils;
using FenleRel.Internal.DllImport.FireCamera;
using FenleRel.Internal.DllImport.Tools;
using FenleRel.Live.FireCamera.FireCamera;

namespace FenleRel.Internal.ACSWrappers.FireCamera;

internal class FireCameraControlACS
{
    /// <summary>
    /// The remote-control handle is supplied by the caller and only stored; nothing here frees it,
    /// and every property and mode-control handle below is derived from it.
    /// </summary>
    private readonly nint nativeRemoteControl;

    internal FireCameraControlACS(nint nativeRemoteControl)
    {
        this.nativeRemoteControl = nativeRemoteControl;
    }

    /// <summary>
    /// The property is read as an int and cast. A C# enum cast does not check that the value is a
    /// defined member, so an unknown code from the camera comes back as an undefined
    /// TemperatureUnit rather than failing.
    /// </summary>
    internal TemperatureUnit GetUITemperatureUnit()
    {
        return (TemperatureUnit)PropertyACS.GetIntSync(UITemperatureUnitProperty());
    }

    /// <summary>
    /// The converter lambda lets PropertyACS turn the raw int into the enum before onReceived is
    /// called; failures go to onError.
    /// </summary>
    internal void GetUITemperatureUnit(Action<TemperatureUnit> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetIntAsync(UITemperatureUnitProperty(), onReceived, onError, value => (TemperatureUnit)value);
    }

    /// <summary>
    /// The enum is written as its underlying int, the inverse of the cast in the getter.
    /// </summary>
    internal void SetUITemperatureUnit(TemperatureUnit unit)
    {
        PropertyACS.SetIntSync(UITemperatureUnitProperty(), (int)unit);
    }

    internal void SetUITemperatureUnit(TemperatureUnit newValue, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetIntAsync(UITemperatureUnitProperty(), (int)newValue, onCompletion, onError);
    }

    internal TimeDisplayFormat GetUITimeFormat()
    {
        return (TimeDisplayFormat)PropertyACS.GetIntSync(TimeDisplayFormatProperty());
    }

    internal void GetUITimeFormat(Action<TimeDisplayFormat> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetIntAsync(TimeDisplayFormatProperty(), onReceived, onError, value => (TimeDisplayFormat)value);
    }

    internal void SetUITimeFormat(TimeDisplayFormat format)
    {
        PropertyACS.SetIntSync(TimeDisplayFormatProperty(), (int)format);
    }

    internal void SetUITimeFormat(TimeDisplayFormat newValue, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetIntAsync(TimeDisplayFormatProperty(), (int)newValue, onCompletion, onError);
    }

    /// <summary>
    /// Unlike the other display settings, the date format is a string property, read and written
    /// with PropertyACS's ACS string helpers and no conversion.
    /// </summary>
    internal string GetUIDateFormat()
    {
        return PropertyACS.GetACSStringSync(DateDisplayFormatProperty());
    }

    internal void GetUIDateFormat(Action<string> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetACSStringAsync(DateDisplayFormatProperty(), onReceived, onError);
    }

    internal void SetUIDateFormat(string format)
    {
        PropertyACS.SetACSStringSync(DateDisplayFormatProperty(), format);
    }

    internal void SetUIDateFormat(string newValue, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetACSStringAsync(DateDisplayFormatProperty(), newValue, onCompletion, onError);
    }

    /// <summary>
    /// The raw int is cast to Mode and then wrapped as nullable, so this sync path returns a
    /// non-null value whenever the read succeeds.
    /// </summary>
    internal Mode? GetCurrentUIMode()
    {
        return (Mode)PropertyACS.GetIntSync(CurrentUIModeProperty());
    }

    internal void GetCurrentUIMode(Action<Mode?> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetIntAsync(CurrentUIModeProperty(), onReceived, onError, value => (Mode?)value);
    }

    /// <summary>
    /// Writes the change-mode property, which is a separate native property from the current-mode
    /// one that GetCurrentUIMode reads.
    /// </summary>
    internal void ChangeUIMode(Mode mode)
    {
        PropertyACS.SetIntSync(ChangeModeProperty(), (int)mode);
    }

    internal void ChangeUIMode(Mode mode, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetIntAsync(ChangeModeProperty(), (int)mode, onCompletion, onError);
    }

    internal HotSpotShape GetHotSpotShape()
    {
        return (HotSpotShape)PropertyACS.GetIntSync(HotSpotShapeProperty());
    }

    internal void GetHotSpotShape(Action<HotSpotShape> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetIntAsync(HotSpotShapeProperty(), onReceived, onError, value => (HotSpotShape)value);
    }

    internal void SetHotSpotShape(HotSpotShape hotSpotShape)
    {
        PropertyACS.SetIntSync(HotSpotShapeProperty(), (int)hotSpotShape);
    }

    internal void SetHotSpotShape(HotSpotShape newValue, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetIntAsync(HotSpotShapeProperty(), (int)newValue, onCompletion, onError);
    }

    internal TemperatureIndicator GetTemperatureIndicator()
    {
        return (TemperatureIndicator)PropertyACS.GetIntSync(TemperatureIndicatorProperty());
    }

    internal void GetTemperatureIndicator(Action<TemperatureIndicator> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetIntAsync(
            TemperatureIndicatorProperty(), onReceived, onError, value => (TemperatureIndicator)value);
    }

    internal void SetTemperatureIndicator(TemperatureIndicator temperatureIndicator)
    {
        PropertyACS.SetIntSync(TemperatureIndicatorProperty(), (int)temperatureIndicator);
    }

    internal void SetTemperatureIndicator(
        TemperatureIndicator newValue, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetIntAsync(TemperatureIndicatorProperty(), (int)newValue, onCompletion, onError);
    }

    /// <summary>
    /// Trigger behaviour follows the same int-backed enum pattern; GetAvailableTriggerBehaviours
    /// reads a list of values from a separate property.
    /// </summary>
    internal TriggerBehaviour GetTriggerBehaviour()
    {
        return (TriggerBehaviour)PropertyACS.GetIntSync(TriggerBehaviourProperty());
    }

    internal void GetTriggerBehaviour(Action<TriggerBehaviour> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetIntAsync(TriggerBehaviourProperty(), onReceived, onError, value => (TriggerBehaviour)value);
    }

    internal void SetTriggerBehaviour(TriggerBehaviour triggerBehaviour)
    {
        PropertyACS.SetIntSync(TriggerBehaviourProperty(), (int)triggerBehaviour);
    }

    internal void SetTriggerBehaviour(TriggerBehaviour newValue, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetIntAsync(TriggerBehaviourProperty(), (int)newValue, onCompletion, onError);
    }

    /// <summary>
    /// Each call asks the native remote control for the Nfpa mode-control handle anew and returns a
    /// new wrapper. The wrapper only stores the handle, so repeated calls give distinct wrapper
    /// objects.
    /// </summary>
    internal FireCameraModeControlACS Nfpa()
    {
        var modeControl = FireCameraControlImport.ACS_Legacy_Remote_FireCameraControl_getNfpa(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();

        return new FireCameraModeControlACS(modeControl);
    }

    /// <summary>
    /// This and the following mode accessors repeat the Nfpa pattern, each with its own native
    /// getter. The status check sits between the native call and the wrapper construction, so the
    /// status is checked before any wrapper is built.
    /// </summary>
    internal FireCameraModeControlACS NfpaBw()
    {
        var modeControl = FireCameraControlImport.ACS_Legacy_Remote_FireCameraControl_getNfpaBw(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();

        return new FireCameraModeControlACS(modeControl);
    }

    internal FireCameraModeControlACS Fire()
    {
        var modeControl = FireCameraControlImport.ACS_Legacy_Remote_FireCameraControl_getFire(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();

        return new FireCameraModeControlACS(modeControl);
    }

    internal FireCameraModeControlACS SearchRescue()
    {
        var modeControl = FireCameraControlImport.ACS_Legacy_Remote_FireCameraControl_getSearchRescue(
            nativeRemoteControl);
        ErrorException.CheckExceptionStatus();

        return new FireCameraModeControlACS(modeControl);
    }

    internal FireCameraModeControlACS HeatDetect()
    {
        var modeControl = FireCameraControlImport.ACS_Legacy_Remote_FireCameraControl_getHeatDetect(
            nativeRemoteControl);
        ErrorException.CheckExceptionStatus();

        return new FireCameraModeControlACS(modeControl);
    }

    internal FireCameraModeControlACS ColdDetect()
    {
        var modeControl = FireCameraControlImport.ACS_Legacy_Remote_FireCameraControl_getColdDetect(
            nativeRemoteControl);
        ErrorException.CheckExceptionStatus();

        return new FireCameraModeControlACS(modeControl);
    }

    internal FireCameraModeControlACS Inspect()
    {
        var modeControl = FireCameraControlImport.ACS_Legacy_Remote_FireCameraControl_getInspect(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();

        return new FireCameraModeControlACS(modeControl);
    }

    internal FireCameraModeControlACS Custom()
    {
        var modeControl = FireCameraControlImport.ACS_Legacy_Remote_FireCameraControl_getCustom(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();

        return new FireCameraModeControlACS(modeControl);
    }

    /// <summary>
    /// Unlike the enum settings, the custom-mode double properties are read and written
    /// synchronously through PropertyImport directly, with the status check done here after the
    /// native call.
    /// </summary>
    internal double GetCustomModeIsoAboveHighT()
    {
        var value = PropertyImport.ACS_Property_Double_getSync(CustomIsoAboveHighTProperty());
        ErrorException.CheckExceptionStatus();

        return value;
    }

    /// <summary>
    /// The status check after this call covers only the call that starts the read; the value or
    /// error itself is delivered through onReceived or onError.
    /// </summary>
    internal void GetCustomModeIsoAboveHighT(Action<double> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetDoubleAsync(CustomIsoAboveHighTProperty(), onReceived, onError);
        ErrorException.CheckExceptionStatus();
    }

    internal void SetCustomModeIsoAboveHighT(double newValue)
    {
        PropertyImport.ACS_Property_Double_setSync(CustomIsoAboveHighTProperty(), newValue);
        ErrorException.CheckExceptionStatus();
    }

    internal void SetCustomModeIsoAboveHighT(double newValue, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetDoubleAsync(CustomIsoAboveHighTProperty(), newValue, onCompletion, onError);
        ErrorException.CheckExceptionStatus();
    }

    /// <summary>
    /// The linked high threshold here and the linked low threshold below follow the same
    /// four-method pattern as the above-high threshold, each using its own native property.
    /// </summary>
    internal double GetCustomModeIsoLinkedHighT()
    {
        var value = PropertyImport.ACS_Property_Double_getSync(CustomIsoLinkedHighTProperty());
        ErrorException.CheckExceptionStatus();

        return value;
    }

    internal void GetCustomModeIsoLinkedHighT(Action<double> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetDoubleAsync(CustomIsoLinkedHighTProperty(), onReceived, onError);
        ErrorException.CheckExceptionStatus();
    }

    internal void SetCustomModeIsoLinkedHighT(double newValue)
    {
        PropertyImport.ACS_Property_Double_setSync(CustomIsoLinkedHighTProperty(), newValue);
        ErrorException.CheckExceptionStatus();
    }

    internal void SetCustomModeIsoLinkedHighT(double newValue, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetDoubleAsync(CustomIsoLinkedHighTProperty(), newValue, onCompletion, onError);
        ErrorException.CheckExceptionStatus();
    }

    internal double GetCustomModeIsoLinkedLowT()
    {
        var value = PropertyImport.ACS_Property_Double_getSync(CustomIsoLinkedLowTProperty());
        ErrorException.CheckExceptionStatus();

        return value;
    }

    internal void GetCustomModeIsoLinkedLowT(Action<double> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetDoubleAsync(CustomIsoLinkedLowTProperty(), onReceived, onError);
        ErrorException.CheckExceptionStatus();
    }

    internal void SetCustomModeIsoLinkedLowT(double newValue)
    {
        PropertyImport.ACS_Property_Double_setSync(CustomIsoLinkedLowTProperty(), newValue);
        ErrorException.CheckExceptionStatus();
    }

    internal void SetCustomModeIsoLinkedLowT(double newValue, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetDoubleAsync(CustomIsoLinkedLowTProperty(), newValue, onCompletion, onError);
        ErrorException.CheckExceptionStatus();
    }

    /// <summary>
    /// Fetches the boot-logo property handle and reads its file reference synchronously. The status
    /// is checked once, after both native calls, and the reference is wrapped in a new
    /// FileReferenceACS with the flag argument set to true.
    /// </summary>
    internal FileReferenceACS GetBootLogoReference()
    {
        var bootLogoProperty
            = FireCameraControlImport.ACS_Legacy_Remote_FireCameraControl_userBootLogo(nativeRemoteControl);
        var reference = PropertyImport.ACS_Property_FileReference_getSync(bootLogoProperty);
        ErrorException.CheckExceptionStatus();

        return new FileReferenceACS(reference, true);
    }

    /// <summary>
    /// Reads the available trigger behaviours as a native list. That list, its size and item
    /// accessors, and an int-to-TriggerBehaviour converter are then passed to PropertyACS.GetList,
    /// which yields the managed List. The status is checked after fetching the list and again after
    /// converting it.
    /// </summary>
    internal List<TriggerBehaviour> GetAvailableTriggerBehaviours()
    {
        var list = PropertyImport.ACS_Property_Legacy_ListFireCameraTriggerBehaviour_getSync(
            AvailableTriggerBehavioursProperty());
        ErrorException.CheckExceptionStatus();

        var result = PropertyACS.GetList(
            list, FireCameraControlImport.ACS_Legacy_ListFireCameraTriggerBehaviour_getSize,
            FireCameraControlImport.ACS_Legacy_ListFireCameraTriggerBehaviour_getItem,
            (int value) => (TriggerBehaviour)value);
        ErrorException.CheckExceptionStatus();

        return result;
    }

    /// <summary>
    /// Both callbacks are wrapped with call.Answer on the same PendingCall. They are then adapted
    /// with PropertyACS.wrapOnReceived and wrapOnError, and each is passed through call.Keep to the
    /// native getter along with PropertyACS.NoContext as the context argument.
    /// </summary>
    internal void GetAvailableTriggerBehaviours(
        Action<List<TriggerBehaviour>> onReceived, Action<Exception> onError)
    {
        var call = new PendingCall();
        PropertyImport.ACS_Property_Legacy_ListFireCameraTriggerBehaviour_get(
            AvailableTriggerBehavioursProperty(), call.Keep(PropertyACS.wrapOnReceived(call.Answer(onReceived))),
            call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), PropertyACS.NoContext);
        ErrorException.CheckExceptionStatus();
    }

    /// <summary>
    /// Same list pattern as GetAvailableTriggerBehaviours, with each item converted to Mode.
    /// </summary>
    internal List<Mode> GetVisibleModes()
    {
        var list = PropertyImport.ACS_Property_Legacy_ListFireCameraMode_getSync(VisibleModesProperty());
        ErrorException.CheckExceptionStatus();

        var result = PropertyACS.GetList(
            list, FireCameraControlImport.ACS_Legacy_ListFireCameraMode_getSize,
            FireCameraControlImport.ACS_Legacy_ListFireCameraMode_getItem,
            (int value) => (Mode)value);
        ErrorException.CheckExceptionStatus();

        return result;
    }

    /// <summary>
    /// Mirrors the callback form of GetAvailableTriggerBehaviours, using one PendingCall for both
    /// callbacks.
    /// </summary>
    internal void GetVisibleModes(Action<List<Mode>> onReceived, Action<Exception> onError)
    {
        var call = new PendingCall();
        PropertyImport.ACS_Property_Legacy_ListFireCameraMode_get(
            VisibleModesProperty(), call.Keep(PropertyACS.wrapOnReceived(call.Answer(onReceived))), call.Keep(PropertyACS.wrapOnError(call.Answer(onError))),
            PropertyACS.NoContext);
        ErrorException.CheckExceptionStatus();
    }

    /// <summary>
    /// Each property helper asks the native remote control for the property handle on every call,
    /// with nothing cached, and checks the status before the handle is returned for a read or
    /// write.
    /// </summary>
    private nint UITemperatureUnitProperty()
    {
        var property = FireCameraControlImport.ACS_Legacy_Remote_FireCameraControl_temperatureUnit(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();
        return property;
    }

    private nint TimeDisplayFormatProperty()
    {
        var property
            = FireCameraControlImport.ACS_Legacy_Remote_FireCameraControl_timeDisplayFormat(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();
        return property;
    }

    private nint DateDisplayFormatProperty()
    {
        var property
            = FireCameraControlImport.ACS_Legacy_Remote_FireCameraControl_dateDisplayFormat(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();
        return property;
    }

    private nint CurrentUIModeProperty()
    {
        var property = FireCameraControlImport.ACS_Legacy_Remote_FireCameraControl_currentMode(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();
        return property;
    }

    private nint HotSpotShapeProperty()
    {
        var property = FireCameraControlImport.ACS_Legacy_Remote_FireCameraControl_hotSpotShape(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();
        return property;
    }

    /// <summary>
    /// The three custom-mode helpers follow the same fetch-then-check pattern and supply the
    /// handles for the double-valued threshold accessors above.
    /// </summary>
    private nint CustomIsoAboveHighTProperty()
    {
        var property = FireCameraControlImport.ACS_Remote_FireCameraControl_CustomMode_isoAboveHighT(
            nativeRemoteControl);
        ErrorException.CheckExceptionStatus();

        return property;
    }

    private nint CustomIsoLinkedHighTProperty()
    {
        var property = FireCameraControlImport.ACS_Remote_FireCameraControl_CustomMode_isoLinkedHighT(
            nativeRemoteControl);
        ErrorException.CheckExceptionStatus();

        return property;
    }

    private nint CustomIsoLinkedLowTProperty()
    {
        var property = FireCameraControlImport.ACS_Remote_FireCameraControl_CustomMode_isoLinkedLowT(
            nativeRemoteControl);
        ErrorException.CheckExceptionStatus();

        return property;
    }

    private nint TemperatureIndicatorProperty()
    {
        var property = FireCameraControlImport.ACS_Legacy_Remote_FireCameraControl_temperatureIndicator(
            nativeRemoteControl);
        ErrorException.CheckExceptionStatus();

        return property;
    }

    private nint TriggerBehaviourProperty()
    {
        var property = FireCameraControlImport.ACS_Legacy_Remote_FireCameraControl_triggerBehaviour(
            nativeRemoteControl);
        ErrorException.CheckExceptionStatus();

        return property;
    }

    private nint AvailableTriggerBehavioursProperty()
    {
        var property = FireCameraControlImport.ACS_Legacy_Remote_FireCameraControl_availableTriggerBehaviours(
            nativeRemoteControl);
        ErrorException.CheckExceptionStatus();

        return property;
    }

    /// <summary>
    /// Backs both ChangeUIMode overloads; it is not the property GetCurrentUIMode reads.
    /// </summary>
    private nint ChangeModeProperty()
    {
        var property = FireCameraControlImport.ACS_Legacy_Remote_FireCameraControl_changeMode(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();

        return property;
    }

    /// <summary>
    /// Backs both GetVisibleModes overloads, which read it as a list of ints converted to Mode.
    /// </summary>
    private nint VisibleModesProperty()
    {
        var property = FireCameraControlImport.ACS_Legacy_Remote_FireCameraControl_visibleModes(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();

        return property;
    }
}
