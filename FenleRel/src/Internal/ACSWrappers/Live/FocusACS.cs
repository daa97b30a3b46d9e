/*
 * Controls focus on a remote control: autofocus, continuous focus-distance movement, and three
 * focus properties (distance, position and calculation method). Every property method first gets a
 * fresh native property handle from one of the private accessors at the end, then calls the
 * generic property import on it, then checks the native status. Each command and property access
 * has a blocking form and a callback form. The blocking form reports failure by throwing once the
 * call returns. The callback form builds its own PendingCall, wraps the caller's callbacks through
 * PropertyACS, passes PropertyACS.NoContext, and throws only if the queuing call leaves a pending
 * status. The remote control handle is the only state the class holds.
 */
using FenleRel.Exceptions;
using FenleRel.Internal.Utils;
using FenleRel.Internal.DllImport.Live;
using FenleRel.Internal.DllImport.Tools;

namespace FenleRel.Internal.ACSWrappers.Live;

/// <summary>
/// Wraps focus control on a remote control handle it does not own. Each command comes as a blocking
/// call and as a callback pair.
/// </summary>
internal class FocusACS
{
    /// <summary>
    /// Passed unchanged to every native call, so it must stay valid for as long as this object is
    /// used.
    /// </summary>
    readonly nint nativeRemoteControl;

    internal FocusACS(nint remote)
    {
        nativeRemoteControl = remote;
    }

    internal void DoAutoFocus()
    {
        // The sync result is discarded. Only a pending native exception status reports failure.
        FocusImport.ACS_Remote_Focus_autofocus_executeSync(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();
    }

    internal void DoAutoFocus(Action onCompletion, Action<Exception> onError)
    {
        var call = new PendingCall();
        // A new PendingCall per call keeps the wrapped completion and error delegates of this
        // invocation apart from any other call still in flight.
        FocusImport.ACS_Remote_Focus_autofocus_execute(nativeRemoteControl, call.Keep(PropertyACS.wrapOnCompletion(call.Answer(onCompletion))), call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), PropertyACS.NoContext);
        ErrorException.CheckExceptionStatus();
    }

    /// <summary>
    /// Starts moving the focus distance and keeps going until DistanceStop is called.
    /// </summary>
    internal void DistanceStartIncrease(FocusSpeed speed)
    {
        FocusImport.ACS_Remote_Focus_distanceStartIncrease_executeSync(nativeRemoteControl, speed);
        ErrorException.CheckExceptionStatus();
    }

    internal void DistanceStartIncrease(FocusSpeed speed, Action onCompletion, Action<Exception> onError)
    {
        // The async variant takes the speed after the callbacks and context, not before them as
        // the sync variant does.
        var call = new PendingCall();
        FocusImport.ACS_Remote_Focus_distanceStartIncrease_execute(
                nativeRemoteControl, call.Keep(PropertyACS.wrapOnCompletion(call.Answer(onCompletion))), call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), PropertyACS.NoContext, speed
            );
        ErrorException.CheckExceptionStatus();
    }

    /// <summary>
    /// This mirrors DistanceStartIncrease in the opposite direction, and the motion also keeps
    /// going until DistanceStop is called.
    /// </summary>
    internal void DistanceStartDecrease(FocusSpeed speed)
    {
        FocusImport.ACS_Remote_Focus_distanceStartDecrease_executeSync(nativeRemoteControl, speed);
        ErrorException.CheckExceptionStatus();
    }

    internal void DistanceStartDecrease(FocusSpeed speed, Action onCompletion, Action<Exception> onError)
    {
        var call = new PendingCall();
        FocusImport.ACS_Remote_Focus_distanceStartDecrease_execute(
                nativeRemoteControl, call.Keep(PropertyACS.wrapOnCompletion(call.Answer(onCompletion))), call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), PropertyACS.NoContext, speed
            );
        ErrorException.CheckExceptionStatus();
    }

    /// <summary>
    /// This ends the motion started by either DistanceStartIncrease or DistanceStartDecrease.
    /// </summary>
    internal void DistanceStop()
    {
        FocusImport.ACS_Remote_Focus_distanceStop_executeSync(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();
    }

    internal void DistanceStop(Action onCompletion, Action<Exception> onError)
    {
        var call = new PendingCall();
        FocusImport.ACS_Remote_Focus_distanceStop_execute(nativeRemoteControl, call.Keep(PropertyACS.wrapOnCompletion(call.Answer(onCompletion))), call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), PropertyACS.NoContext);
        ErrorException.CheckExceptionStatus();
    }

    internal double GetDistance()
    {
        // A failed lookup throws inside DistanceProperty, so the native getter never sees a bad
        // handle.
        var doubleProperty = DistanceProperty();

        // Reads the native double property directly instead of going through
        // PropertyACS.GetDoubleSync, and checks the status afterwards.
        var distance = PropertyImport.ACS_Property_Double_getSync(doubleProperty);
        ErrorException.CheckExceptionStatus();

        return distance;
    }

    internal void GetDistance(Action<double> onReceived, Action<Exception> onError)
    {
        var doubleProperty = DistanceProperty();

        var call = new PendingCall();
        // No adapter is given, so the received double reaches onReceived as it is, unlike the int
        // getters below, which pass an adapter.
        PropertyImport.ACS_Property_Double_get(doubleProperty, call.Keep(PropertyACS.wrapOnReceived(call.Answer(onReceived))), call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), PropertyACS.NoContext);
        ErrorException.CheckExceptionStatus();
    }

    internal void SetDistance(double newValue)
    {
        var doubleProperty = DistanceProperty();

        // The value goes to the native property with no range check on this side.
        PropertyImport.ACS_Property_Double_setSync(doubleProperty, newValue);
        ErrorException.CheckExceptionStatus();
    }

    internal void SetDistance(double newValue, Action onCompletion, Action<Exception> onError)
    {
        var doubleProperty = DistanceProperty();

        var call = new PendingCall();
        PropertyImport.ACS_Property_Double_set(doubleProperty, newValue, call.Keep(PropertyACS.wrapOnCompletion(call.Answer(onCompletion))), call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), PropertyACS.NoContext);
        ErrorException.CheckExceptionStatus();
    }

    internal void SubscribeDistance(Action<double> onReceived)
    {
        var doubleProperty = DistanceProperty();

        // No status check follows here, so any error reporting is left to
        // PropertyACS.SubscribeDouble.
        PropertyACS.SubscribeDouble(doubleProperty, onReceived);
    }

    /// <summary>
    /// The property handle is looked up again here rather than kept from SubscribeDistance.
    /// </summary>
    internal void UnsubscribeDistance() => PropertyACS.UnsubscribeDouble(DistanceProperty());

    internal FocusCalculationMethod GetCalculationMethod()
    {
        var intProperty = CalculationMethodProperty();

        // The raw native int is read first and checked for a pending status before it is cast.
        var method = PropertyImport.ACS_Property_Int_getSync(intProperty);
        ErrorException.CheckExceptionStatus();

        // The cast does not validate. An int with no matching FocusCalculationMethod member comes
        // back as an unnamed enum value.
        return (FocusCalculationMethod)method;
    }

    internal void GetCalculationMethod(Action<FocusCalculationMethod> onReceived, Action<Exception> onError)
    {
        var intProperty = CalculationMethodProperty();

        // The adapter converts the native int into the enum inside the callback, with no range
        // check.
        var call = new PendingCall();
        PropertyImport.ACS_Property_Int_get(intProperty, call.Keep(PropertyACS.wrapOnReceived(call.Answer(onReceived), (value) => (FocusCalculationMethod)value)), call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), PropertyACS.NoContext);
        ErrorException.CheckExceptionStatus();
    }

    internal void SetCalculationMethod(FocusCalculationMethod newValue)
    {
        var intProperty = CalculationMethodProperty();

        // The enum is written as its underlying int, so its values must match the native
        // numbering.
        PropertyImport.ACS_Property_Int_setSync(intProperty, (int)newValue);
        ErrorException.CheckExceptionStatus();
    }

    internal void SetCalculationMethod(FocusCalculationMethod newValue, Action onCompletion, Action<Exception> onError)
    {
        var intProperty = CalculationMethodProperty();

        var call = new PendingCall();
        PropertyImport.ACS_Property_Int_set(intProperty, (int)newValue, call.Keep(PropertyACS.wrapOnCompletion(call.Answer(onCompletion))), call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), PropertyACS.NoContext);
        ErrorException.CheckExceptionStatus();
    }

    internal int GetPosition()
    {
        var intProperty = PositionProperty();

        // This is read straight from the int property with no conversion, unlike
        // GetCalculationMethod.
        var position = PropertyImport.ACS_Property_Int_getSync(intProperty);
        ErrorException.CheckExceptionStatus();

        return position;
    }

    internal void GetPosition(Action<int> onReceived, Action<Exception> onError)
    {
        var intProperty = PositionProperty();

        var call = new PendingCall();
        // IdentityAdapter hands the native int through unchanged, where GetCalculationMethod casts
        // it to the enum at the same point.
        PropertyImport.ACS_Property_Int_get(intProperty, call.Keep(PropertyACS.wrapOnReceived(call.Answer(onReceived), PropertyACS.IdentityAdapter<int>)), call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), PropertyACS.NoContext);
        ErrorException.CheckExceptionStatus();
    }

    internal void SetPosition(int newValue)
    {
        var intProperty = PositionProperty();

        // There is no bounds check, so any int reaches the native property.
        PropertyImport.ACS_Property_Int_setSync(intProperty, newValue);
        ErrorException.CheckExceptionStatus();
    }

    internal void SetPosition(int newValue, Action onCompletion, Action<Exception> onError)
    {
        var intProperty = PositionProperty();

        var call = new PendingCall();
        PropertyImport.ACS_Property_Int_set(intProperty, newValue, call.Keep(PropertyACS.wrapOnCompletion(call.Answer(onCompletion))), call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), PropertyACS.NoContext);
        ErrorException.CheckExceptionStatus();
    }

    internal void SubscribePosition(Action<int> onReceived)
    {
        var intProperty = PositionProperty();

        // Like SubscribeDistance, this leaves status handling to PropertyACS, here through
        // SubscribeInt.
        PropertyACS.SubscribeInt(intProperty, onReceived);
    }

    internal void UnsubscribePosition() => PropertyACS.UnsubscribeInt(PositionProperty());

    /// <summary>
    /// The three accessors share one pattern: look up the property on the remote control, check
    /// status, and return the handle. None of them caches the handle.
    /// </summary>
    nint DistanceProperty()
    {
        nint nativeProperty = FocusImport.ACS_Remote_Focus_distance(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();

        return nativeProperty;
    }

    nint PositionProperty()
    {
        // A pending status from this lookup throws before GetPosition, SetPosition or the
        // subscription calls use the handle.
        nint nativeProperty = FocusImport.ACS_Remote_Focus_position(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();

        return nativeProperty;
    }

    nint CalculationMethodProperty()
    {
        // Both the enum getters and setters go through this handle, reading or writing the method
        // as an int.
        nint nativeProperty = FocusImport.ACS_Remote_Focus_calculationMethod(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();

        return nativeProperty;
    }
}
