/*
 * Wraps a native property API so managed code can read, write and watch typed values held behind a
 * native property handle. Each value type has synchronous get/set calls that pass the value
 * directly. It also has asynchronous get/set calls that hand wrapped managed delegates, routed
 * through a fresh PendingCall, to native code, and subscribe/unsubscribe pairs whose delegate is
 * stored in a shared dictionary keyed by the handle. The wrapOnReceived, wrapOnCompletion and
 * wrapOnError helpers turn managed actions into delegates with the native callback shapes declared
 * at the bottom, discarding the context pointer. Every public entry point checks the native error
 * status right after its native call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.Marshalling;
using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.FireCamera;
using FenleRel.Internal.DllImport.Live;
using FenleRel.Internal.DllImport.Tools;
using FenleRel.Internal.Utils;
using FenleRel.Live.FireCamera;

namespace FenleRel.Internal.ACSWrappers
{
    /// <summary>
    /// Static, with no state apart from the Subscribers dictionary; every method takes the native
    /// property handle as prop and passes it straight to the matching PropertyImport function.
    /// </summary>
    internal static class PropertyACS
    {
        /// <summary>
        /// Passed as the context argument of every native call in this class, so each wrapper
        /// ignores the context parameter it gets back.
        /// </summary>
        internal static readonly IntPtr NoContext = IntPtr.Zero;
        /// <summary>
        /// The struct form of NoContext, with its context pointer set to zero.
        /// </summary>
        internal static readonly StreamImport.ACS_CallbackContext EmptyContext = new StreamImport.ACS_CallbackContext { context = IntPtr.Zero };
        /// <summary>
        /// Returns its argument unchanged; used wherever an adapter parameter is required but no
        /// conversion is wanted, as in the string and int subscriptions and the three-argument
        /// GetList.
        /// </summary>
        internal static T IdentityAdapter<T>(T t) => t;

        // Native code keeps a subscriber for later calls: its delegate stays referenced here until unsubscribed.
        private static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, Delegate> Subscribers = new();
        /// <summary>
        /// The assignment expression stores callback under prop and yields the same instance, so
        /// the delegate kept here is exactly the one native code receives. The indexer overwrites,
        /// so each handle holds at most one delegate and a second subscription on the same handle
        /// replaces the earlier entry.
        /// </summary>
        private static T KeepAlive<T>(IntPtr prop, T callback) where T : Delegate => (T)(Subscribers[prop] = callback);

        /// <summary>
        /// Copies a native string into a managed one and, only when the caller owns it, releases
        /// the native string afterwards.
        /// </summary>
        public static string GetString(IntPtr nativeString, bool ownsACSString)
        {
            // The text is converted before any free, because freeing first would release the
            // buffer being read.
            var result = CStringMarshaler.ToString(CommonImport.ACS_String_get(nativeString));
            // With ownsACSString false the native string is left alone; both callers in this class
            // pass false.
            if (ownsACSString)
                CommonImport.ACS_String_free(nativeString);

            return result;
        }

        //
        // Property<string>
        //

        internal static void GetACSStringAsync(IntPtr prop, Action<string> onReceived, Action<Exception> onError)
        {
            // A fresh PendingCall for each request; both callbacks pass through its Answer and
            // Keep before native code receives them.
            var call = new PendingCall();
            // The value arrives as a native string pointer; wrapOnReceived_ACS_String with
            // IdentityAdapter converts it so onReceived gets the text unchanged.
            PropertyImport.ACS_Property_String_get(prop,
                call.Keep(wrapOnReceived_ACS_String(call.Answer(onReceived), IdentityAdapter)),
                call.Keep(wrapOnError(call.Answer(onError))),
                NoContext);
            // This checks only the status left by starting the request; the value, or a failure,
            // arrives later through onReceived or onError.
            ErrorException.CheckExceptionStatus();
        }

        internal static string GetACSStringSync(IntPtr prop)
        {
            // The native call returns the string pointer directly, and GetString converts it
            // without freeing it.
            string result = GetString(PropertyImport.ACS_Property_String_getSync(prop),
                ownsACSString: false
            );
            // Any error recorded by the read is raised here, before the converted result is
            // returned.
            ErrorException.CheckExceptionStatus();
            return result;
        }

        internal static void SetACSStringSync(IntPtr prop, string newValue)
        {
            // The managed string is converted to a UTF-8 C string for the native setter.
            PropertyImport.ACS_Property_String_setSyncChars(prop,
                CStringMarshaler.ToUtf8CString(newValue)
            );
            ErrorException.CheckExceptionStatus();
        }


        internal static void SetACSStringAsync(IntPtr prop, string newValue, Action onCompletion,
            Action<Exception> onError)
        {
            var call = new PendingCall();
            // Same UTF-8 conversion as the synchronous setter; onCompletion is wrapped as a
            // completion callback and onError as an error callback.
            PropertyImport.ACS_Property_String_setChars(prop,
                CStringMarshaler.ToUtf8CString(newValue),
                call.Keep(wrapOnCompletion(call.Answer(onCompletion))),
                call.Keep(wrapOnError(call.Answer(onError))),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }


        internal static void SubscribeString(IntPtr prop, Action<string> onReceived)
        {
            // KeepAlive runs inside the argument list, so the delegate is already stored in
            // Subscribers before the native subscribe call receives it.
            PropertyImport.ACS_Property_String_subscribe(prop,
                KeepAlive(prop, wrapOnReceived_ACS_String(onReceived, IdentityAdapter)),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }


        internal static void UnsubscribeString(IntPtr prop)
        {
            // The native unsubscribe runs first and only then is the delegate dropped, so native
            // code has stopped using it before it can be collected.
            PropertyImport.ACS_Property_String_unsubscribe(prop);
            // TryRemove does nothing for a handle that was never subscribed.
            Subscribers.TryRemove(prop, out _);
            // Removal happens before this check, so the delegate is dropped even when the native
            // unsubscribe reported an error.
            ErrorException.CheckExceptionStatus();
        }

        //
        // Property<bool>
        //

        internal static bool GetBoolSync(IntPtr prop)
        {
            // The native bool is returned as is once the status check passes.
            bool result = PropertyImport.ACS_Property_Bool_getSync(prop);
            ErrorException.CheckExceptionStatus();
            return result;
        }

        internal static void SetBoolSync(IntPtr prop, bool newValue)
        {
            // Writes the value without any callback; the status check reports a failed write.
            PropertyImport.ACS_Property_Bool_setSync(prop, newValue);
            ErrorException.CheckExceptionStatus();
        }

        internal static void GetBoolAsync(IntPtr prop, Action<bool> onReceived, Action<Exception> onError)
        {
            var call = new PendingCall();
            // Resolves to wrapOnReceived(Action<bool>), whose delegate marshals the bool parameter
            // as one byte.
            PropertyImport.ACS_Property_Bool_get(prop,
                call.Keep(wrapOnReceived(call.Answer(onReceived))),
                call.Keep(wrapOnError(call.Answer(onError))),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }

        internal static void SetBoolAsync(IntPtr prop, bool newValue, Action onCompletion, Action<Exception> onError)
        {
            var call = new PendingCall();
            PropertyImport.ACS_Property_Bool_set(prop,
                newValue,
                call.Keep(wrapOnCompletion(call.Answer(onCompletion))),
                call.Keep(wrapOnError(call.Answer(onError))),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }

        internal static void SubscribeBool(IntPtr prop, Action<bool> onReceived)
        {
            PropertyImport.ACS_Property_Bool_subscribe(prop,
                KeepAlive(prop, wrapOnReceived(onReceived)),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }

        internal static void UnsubscribeBool(IntPtr prop)
        {
            // Same order as the string unsubscribe: native call, then removal, then status check.
            PropertyImport.ACS_Property_Bool_unsubscribe(prop);
            Subscribers.TryRemove(prop, out _);
            ErrorException.CheckExceptionStatus();
        }

        //
        // Property<int>
        //

        internal static int GetIntSync(IntPtr prop)
        {
            // Returns the raw int from native code once the status check passes.
            int result = PropertyImport.ACS_Property_Int_getSync(prop);
            ErrorException.CheckExceptionStatus();
            return result;
        }

        internal static void SetIntSync(IntPtr prop, int newValue)
        {
            PropertyImport.ACS_Property_Int_setSync(prop, newValue);
            ErrorException.CheckExceptionStatus();
        }

        /// <summary>
        /// Generic over the value given to onReceived: adapter maps the native int to T before the
        /// call, e.g. with adapter v =&gt; v * 10 a received 4 reaches onReceived as 40.
        /// </summary>
        internal static void GetIntAsync<T>(IntPtr prop, Action<T> onReceived, Action<Exception> onError,
            Func<int, T> adapter)
        {
            var call = new PendingCall();
            PropertyImport.ACS_Property_Int_get(prop,
                call.Keep(wrapOnReceived(call.Answer(onReceived), adapter)),
                call.Keep(wrapOnError(call.Answer(onError))),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }

        internal static void SetIntAsync(IntPtr prop, int newValue, Action onCompletion, Action<Exception> onError)
        {
            var call = new PendingCall();
            // Only the int value is sent; no adapter applies on the write side.
            PropertyImport.ACS_Property_Int_set(prop,
                newValue,
                call.Keep(wrapOnCompletion(call.Answer(onCompletion))),
                call.Keep(wrapOnError(call.Answer(onError))),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }

        internal static void SubscribeInt(IntPtr prop, Action<int> onReceived)
        {
            PropertyImport.ACS_Property_Int_subscribe(prop,
                KeepAlive(prop, wrapOnReceived(onReceived, IdentityAdapter)),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }

        internal static void UnsubscribeInt(IntPtr prop)
        {
            // Unsubscribe follows the same three steps as the other types.
            PropertyImport.ACS_Property_Int_unsubscribe(prop);
            Subscribers.TryRemove(prop, out _);
            ErrorException.CheckExceptionStatus();
        }

        //
        // Property<double>
        //

        internal static double GetDoubleSync(IntPtr prop)
        {
            // Returns the native double directly after the status check.
            double result = PropertyImport.ACS_Property_Double_getSync(prop);
            ErrorException.CheckExceptionStatus();
            return result;
        }

        internal static void SetDoubleSync(IntPtr prop, double newValue)
        {
            PropertyImport.ACS_Property_Double_setSync(prop, newValue);
            ErrorException.CheckExceptionStatus();
        }

        internal static void GetDoubleAsync(IntPtr prop, Action<double> onReceived, Action<Exception> onError)
        {
            var call = new PendingCall();
            // Resolves to the wrapOnReceived(Action<double>) overload, which forwards the value
            // and drops the context.
            PropertyImport.ACS_Property_Double_get(prop,
                call.Keep(wrapOnReceived(call.Answer(onReceived))),
                call.Keep(wrapOnError(call.Answer(onError))),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }

        internal static void SetDoubleAsync(IntPtr prop, double newValue, Action onCompletion, Action<Exception> onError)
        {
            var call = new PendingCall();
            PropertyImport.ACS_Property_Double_set(prop,
                newValue,
                call.Keep(wrapOnCompletion(call.Answer(onCompletion))),
                call.Keep(wrapOnError(call.Answer(onError))),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }

        internal static void SubscribeDouble(IntPtr prop, Action<double> onReceived)
        {
            // The delegate stored for the handle is the double-shaped callback returned by
            // wrapOnReceived.
            PropertyImport.ACS_Property_Double_subscribe(prop,
                KeepAlive(prop, wrapOnReceived(onReceived)),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }

        internal static void UnsubscribeDouble(IntPtr prop)
        {
            PropertyImport.ACS_Property_Double_unsubscribe(prop);
            Subscribers.TryRemove(prop, out _);
            ErrorException.CheckExceptionStatus();
        }

        //
        // Property<ThermalValue>
        //

        internal static ThermalValue GetThermalValueSync(IntPtr prop)
        {
            // ThermalValue is passed to and from native code with no conversion step in this
            // class.
            ThermalValue result = PropertyImport.ACS_Property_ThermalValue_getSync(prop);
            ErrorException.CheckExceptionStatus();
            return result;
        }

        internal static void SetThermalValueSync(IntPtr prop, ThermalValue newValue)
        {
            PropertyImport.ACS_Property_ThermalValue_setSync(prop, newValue);
            ErrorException.CheckExceptionStatus();
        }

        internal static void GetThermalValueAsync(IntPtr prop, Action<ThermalValue> onReceived, Action<Exception> onError)
        {
            var call = new PendingCall();
            // Resolves to the private ThermalValue overload of wrapOnReceived defined further
            // down.
            PropertyImport.ACS_Property_ThermalValue_get(prop,
                call.Keep(wrapOnReceived(call.Answer(onReceived))),
                call.Keep(wrapOnError(call.Answer(onError))),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }

        internal static void SetThermalValueAsync(IntPtr prop, ThermalValue newValue, Action onCompletion,
            Action<Exception> onError)
        {
            var call = new PendingCall();
            PropertyImport.ACS_Property_ThermalValue_set(prop,
                newValue,
                call.Keep(wrapOnCompletion(call.Answer(onCompletion))),
                call.Keep(wrapOnError(call.Answer(onError))),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }

        internal static void SubscribeThermalValue(IntPtr prop, Action<ThermalValue> onReceived)
        {
            // Stores the ThermalValue callback under prop before native code receives it.
            PropertyImport.ACS_Property_ThermalValue_subscribe(prop,
                KeepAlive(prop, wrapOnReceived(onReceived)),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }

        internal static void UnsubscribeThermalValue(IntPtr prop)
        {
            PropertyImport.ACS_Property_ThermalValue_unsubscribe(prop);
            Subscribers.TryRemove(prop, out _);
            ErrorException.CheckExceptionStatus();
        }

        //
        // Property<TemperatureRange>
        //

        internal static TemperatureRange GetTemperatureRangeSync(IntPtr prop)
        {
            // TemperatureRange follows the same sync, async and subscribe pattern, with the value
            // passed straight through.
            TemperatureRange result = PropertyImport.ACS_Property_TemperatureRange_getSync(prop);
            ErrorException.CheckExceptionStatus();
            return result;
        }

        internal static void SetTemperatureRangeSync(IntPtr prop, TemperatureRange newValue)
        {
            PropertyImport.ACS_Property_TemperatureRange_setSync(prop, newValue);
            ErrorException.CheckExceptionStatus();
        }

        internal static void GetTemperatureRangeAsync(IntPtr prop, Action<TemperatureRange> onReceived,
            Action<Exception> onError)
        {
            var call = new PendingCall();
            // The received TemperatureRange is forwarded to onReceived without change.
            PropertyImport.ACS_Property_TemperatureRange_get(prop,
                call.Keep(wrapOnReceived(call.Answer(onReceived))),
                call.Keep(wrapOnError(call.Answer(onError))),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }

        internal static void SetTemperatureRangeAsync(IntPtr prop, TemperatureRange newValue, Action onCompletion,
            Action<Exception> onError)
        {
            var call = new PendingCall();
            PropertyImport.ACS_Property_TemperatureRange_set(prop,
                newValue,
                call.Keep(wrapOnCompletion(call.Answer(onCompletion))),
                call.Keep(wrapOnError(call.Answer(onError))),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }

        internal static void SubscribeTemperatureRange(IntPtr prop, Action<TemperatureRange> onReceived)
        {
            // A TemperatureRange subscription replaces any delegate already stored under the same
            // handle.
            PropertyImport.ACS_Property_TemperatureRange_subscribe(prop,
                KeepAlive(prop, wrapOnReceived(onReceived)),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }

        internal static void UnsubscribeTemperatureRange(IntPtr prop)
        {
            PropertyImport.ACS_Property_TemperatureRange_unsubscribe(prop);
            Subscribers.TryRemove(prop, out _);
            ErrorException.CheckExceptionStatus();
        }

        //
        // Property<Point>
        //

        internal static Point GetPointSync(IntPtr prop)
        {
            // Point values go to and from native code unchanged; only the error status is added.
            Point result = PropertyImport.ACS_Property_Point_getSync(prop);
            ErrorException.CheckExceptionStatus();
            return result;
        }

        internal static void SetPointSync(IntPtr prop, Point newValue)
        {
            PropertyImport.ACS_Property_Point_setSync(prop, newValue);
            ErrorException.CheckExceptionStatus();
        }

        internal static void GetPointAsync(IntPtr prop, Action<Point> onReceived, Action<Exception> onError)
        {
            var call = new PendingCall();
            // Resolves to the Point overload of wrapOnReceived through the parameter type of
            // onReceived.
            PropertyImport.ACS_Property_Point_get(prop,
                call.Keep(wrapOnReceived(call.Answer(onReceived))),
                call.Keep(wrapOnError(call.Answer(onError))),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }

        internal static void SetPointAsync(IntPtr prop, Point newValue, Action onCompletion, Action<Exception> onError)
        {
            var call = new PendingCall();
            PropertyImport.ACS_Property_Point_set(prop,
                newValue,
                call.Keep(wrapOnCompletion(call.Answer(onCompletion))),
                call.Keep(wrapOnError(call.Answer(onError))),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }

        internal static void SubscribePoint(IntPtr prop, Action<Point> onReceived)
        {
            // The Point callback is kept alive through Subscribers until UnsubscribePoint runs.
            PropertyImport.ACS_Property_Point_subscribe(prop,
                KeepAlive(prop, wrapOnReceived(onReceived)),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }

        internal static void UnsubscribePoint(IntPtr prop)
        {
            PropertyImport.ACS_Property_Point_unsubscribe(prop);
            Subscribers.TryRemove(prop, out _);
            ErrorException.CheckExceptionStatus();
        }

        //
        // Property<Line>
        //

        internal static Line GetLineSync(IntPtr prop)
        {
            // Line follows the same wrapper pattern as Point.
            Line result = PropertyImport.ACS_Property_Line_getSync(prop);
            ErrorException.CheckExceptionStatus();
            return result;
        }

        internal static void SetLineSync(IntPtr prop, Line newValue)
        {
            PropertyImport.ACS_Property_Line_setSync(prop, newValue);
            ErrorException.CheckExceptionStatus();
        }

        internal static void GetLineAsync(IntPtr prop, Action<Line> onReceived, Action<Exception> onError)
        {
            var call = new PendingCall();
            // The received Line is forwarded as is.
            PropertyImport.ACS_Property_Line_get(prop,
                call.Keep(wrapOnReceived(call.Answer(onReceived))),
                call.Keep(wrapOnError(call.Answer(onError))),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }

        internal static void SetLineAsync(IntPtr prop, Line newValue, Action onCompletion, Action<Exception> onError)
        {
            var call = new PendingCall();
            PropertyImport.ACS_Property_Line_set(prop,
                newValue,
                call.Keep(wrapOnCompletion(call.Answer(onCompletion))),
                call.Keep(wrapOnError(call.Answer(onError))),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }

        internal static void SubscribeLine(IntPtr prop, Action<Line> onReceived)
        {
            // Keeps the Line callback under prop until unsubscribed.
            PropertyImport.ACS_Property_Line_subscribe(prop,
                KeepAlive(prop, wrapOnReceived(onReceived)),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }

        internal static void UnsubscribeLine(IntPtr prop)
        {
            PropertyImport.ACS_Property_Line_unsubscribe(prop);
            Subscribers.TryRemove(prop, out _);
            ErrorException.CheckExceptionStatus();
        }

        //
        // Property<Rectangle>
        //

        internal static Rectangle GetRectangleSync(IntPtr prop)
        {
            // Rectangle values pass straight through to and from native code.
            Rectangle result = PropertyImport.ACS_Property_Rectangle_getSync(prop);
            ErrorException.CheckExceptionStatus();
            return result;
        }

        internal static void SetRectangleSync(IntPtr prop, Rectangle newValue)
        {
            PropertyImport.ACS_Property_Rectangle_setSync(prop, newValue);
            ErrorException.CheckExceptionStatus();
        }

        internal static void GetRectangleAsync(IntPtr prop, Action<Rectangle> onReceived, Action<Exception> onError)
        {
            var call = new PendingCall();
            // The Rectangle overload of wrapOnReceived is selected from the Action's type.
            PropertyImport.ACS_Property_Rectangle_get(prop,
                call.Keep(wrapOnReceived(call.Answer(onReceived))),
                call.Keep(wrapOnError(call.Answer(onError))),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }

        internal static void SetRectangleAsync(IntPtr prop, Rectangle newValue, Action onCompletion,
            Action<Exception> onError)
        {
            var call = new PendingCall();
            PropertyImport.ACS_Property_Rectangle_set(prop,
                newValue,
                call.Keep(wrapOnCompletion(call.Answer(onCompletion))),
                call.Keep(wrapOnError(call.Answer(onError))),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }

        internal static void SubscribeRectangle(IntPtr prop, Action<Rectangle> onReceived)
        {
            // Keeps the Rectangle callback alive while subscribed.
            PropertyImport.ACS_Property_Rectangle_subscribe(prop,
                KeepAlive(prop, wrapOnReceived(onReceived)),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }

        internal static void UnsubscribeRectangle(IntPtr prop)
        {
            PropertyImport.ACS_Property_Rectangle_unsubscribe(prop);
            Subscribers.TryRemove(prop, out _);
            ErrorException.CheckExceptionStatus();
        }

        //
        // Property<Circle>
        //

        internal static Circle GetCircleSync(IntPtr prop)
        {
            // Circle values pass straight through, like the other geometric types.
            Circle result = PropertyImport.ACS_Property_Circle_getSync(prop);
            ErrorException.CheckExceptionStatus();
            return result;
        }

        internal static void SetCircleSync(IntPtr prop, Circle newValue)
        {
            PropertyImport.ACS_Property_Circle_setSync(prop, newValue);
            ErrorException.CheckExceptionStatus();
        }

        internal static void GetCircleAsync(IntPtr prop, Action<Circle> onReceived, Action<Exception> onError)
        {
            var call = new PendingCall();
            // Uses the Circle overload of wrapOnReceived.
            PropertyImport.ACS_Property_Circle_get(prop,
                call.Keep(wrapOnReceived(call.Answer(onReceived))),
                call.Keep(wrapOnError(call.Answer(onError))),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }

        internal static void SetCircleAsync(IntPtr prop, Circle newValue, Action onCompletion, Action<Exception> onError)
        {
            var call = new PendingCall();
            PropertyImport.ACS_Property_Circle_set(prop,
                newValue,
                call.Keep(wrapOnCompletion(call.Answer(onCompletion))),
                call.Keep(wrapOnError(call.Answer(onError))),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }

        internal static void SubscribeCircle(IntPtr prop, Action<Circle> onReceived)
        {
            // Keeps the Circle callback alive while subscribed.
            PropertyImport.ACS_Property_Circle_subscribe(prop,
                KeepAlive(prop, wrapOnReceived(onReceived)),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }

        internal static void UnsubscribeCircle(IntPtr prop)
        {
            PropertyImport.ACS_Property_Circle_unsubscribe(prop);
            Subscribers.TryRemove(prop, out _);
            ErrorException.CheckExceptionStatus();
        }

        // 
        // Property<FireCameraTemperatureRange>
        // 

        internal static FireCameraTemperatureRange GetFireCameraTemperatureRangeSync(IntPtr prop)
        {
            // Uses the Legacy-prefixed native functions; this type has get and set wrappers here
            // but no subscribe or unsubscribe pair.
            FireCameraTemperatureRange result = PropertyImport.ACS_Property_Legacy_FireCameraTemperatureRange_getSync(prop);
            ErrorException.CheckExceptionStatus();
            return result;
        }

        internal static void GetFireCameraTemperatureRangeAsync(IntPtr prop, Action<FireCameraTemperatureRange> onReceived, Action<Exception> onError)
        {
            var call = new PendingCall();
            // Resolves to the private FireCameraTemperatureRange overload of wrapOnReceived
            // defined below.
            PropertyImport.ACS_Property_Legacy_FireCameraTemperatureRange_get(prop,
                call.Keep(wrapOnReceived(call.Answer(onReceived))),
                call.Keep(wrapOnError(call.Answer(onError))),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }

        internal static void SetFireCameraTemperatureRangeSync(IntPtr prop, FireCameraTemperatureRange newValue)
        {
            PropertyImport.ACS_Property_Legacy_FireCameraTemperatureRange_setSync(prop, newValue);
            ErrorException.CheckExceptionStatus();
        }

        internal static void SetFireCameraTemperatureRangeAsync(IntPtr prop, FireCameraTemperatureRange newValue, Action onCompletion, Action<Exception> onError)
        {
            var call = new PendingCall();
            // Completion and error callbacks are wrapped the same way as for the other setters.
            PropertyImport.ACS_Property_Legacy_FireCameraTemperatureRange_set(prop,
                newValue,
                call.Keep(wrapOnCompletion(call.Answer(onCompletion))),
                call.Keep(wrapOnError(call.Answer(onError))),
                NoContext);
            ErrorException.CheckExceptionStatus();
        }

        //
        // Property<ThermalValue>
        //

        private static ACS_Property_ThermalValue_OnReceived wrapOnReceived(Action<ThermalValue> onReceived) => 
            (tv, _) => { onReceived(tv); };

        //
        // Property<TemperatureRange>
        //

        private static ACS_Property_TemperatureRange_OnReceived wrapOnReceived(Action<TemperatureRange> onReceived) =>
            (tr, _) => { onReceived(tr); };
        
        //
        // Property<Point>
        //

        private static ACS_Property_Point_OnReceived wrapOnReceived(Action<Point> onReceived) =>
            (pt, _) => { onReceived(pt); };
        
        //
        // Property<Rectangle>
        //

        private static ACS_Property_Rectangle_OnReceived wrapOnReceived(Action<Rectangle> onReceived) =>
            (rt, _) => { onReceived(rt); };
        
        //
        // Property<Line>
        //

        private static ACS_Property_Line_OnReceived wrapOnReceived(Action<Line> onReceived) =>
            (l, _) => { onReceived(l); };
        
        //
        // Property<Circle>
        //

        private static ACS_Property_Circle_OnReceived wrapOnReceived(Action<Circle> onReceived) =>
            (c, _) => { onReceived(c); };
        
        //
        // Property<Image>
        //

        internal static ACS_OnImageReceived wrapOnReceived(Action onReceived) =>
            _ => { onReceived(); };
        
        //
        // Property<DateTime?> (As TM)
        //

        internal static ACS_Property_Tm_OnReceived wrapOnReceived(Action<DateTime?> onReceived) =>
            (t, _) => { onReceived(t.ToDateTime()); };

        //
        // Property<string> (As C_String)
        //
        
        internal static ACS_Property_String_OnReceived wrapOnReceived_C_String(Action<string> onReceived) =>
            (cstr, _) => onReceived(CStringMarshaler.ToString(cstr));

        //
        // Property<T> (As ACS_String)
        //

        internal static ACS_Property_String_OnReceived wrapOnReceived_ACS_String<T>(Action<T> onReceived,
            Func<string, T> adapter)
        {
            // The pointer is read with ownsACSString false, then adapter maps the text to T; with
            // IdentityAdapter, T is string.
            return (nativeString, _) =>
                onReceived.Invoke(adapter.Invoke(GetString(nativeString, ownsACSString: false)));
        }

        //
        // Property<bool>
        //

        internal static ACS_Property_Bool_OnReceived wrapOnReceived(Action<bool> onReceived)
        {
            // Returns the local function converted to an ACS_Property_Bool_OnReceived delegate
            // that captures onReceived.
            return ActionOnReceived;

            // The one-byte bool attribute matches the delegate type, so a native byte is read as
            // true or false the same way in both.
            void ActionOnReceived(
                [MarshalAs(UnmanagedType.I1)] bool b,
                IntPtr context
            )
            {
                // Forwards only the bool; the context argument is ignored.
                onReceived.Invoke(b);
            }
        }

        //
        // Property<double>
        //

        internal static ACS_Property_Double_OnReceived wrapOnReceived(Action<double> onReceived) =>
            (d, _) => { onReceived(d); };
        
        /// <summary>
        /// Private like the other struct overloads, and chosen by overload resolution from the
        /// Action type in GetFireCameraTemperatureRangeAsync.
        /// </summary>
        private static ACS_Property_Legacy_FireCameraTemperatureRange_OnReceived wrapOnReceived(Action<FireCameraTemperatureRange> onReceived) =>
            (range, _) => { onReceived(range); };

        //
        // Property<RemoteMeasurementSpot>
        //

        internal static RemoteMeasurementsImport.ACS_OnReceivedRemoteMeasurementSpot wrapOnReceived(
            Action<RemoteMeasurementsImport.RemoteMeasurementSpot> onReceived) =>
            (spot, _) => { onReceived(spot); };

        //
        // Property<List<FireCamera.TriggerBehaviour>> (As proxy for List<uint32_t>)
        //
        
        internal static ACS_Property_Legacy_ListFireCameraTriggerBehaviour_OnReceived wrapOnReceived(Action<List<global::FenleRel.Live.FireCamera.FireCamera.TriggerBehaviour>> onReceived) =>
            (list, _) =>
            {
                // Reads the native list through its size and item getters and casts each item to
                // TriggerBehaviour.
                List<global::FenleRel.Live.FireCamera.FireCamera.TriggerBehaviour> items = GetList(list,
                    FireCameraControlImport.ACS_Legacy_ListFireCameraTriggerBehaviour_getSize,
                    FireCameraControlImport.ACS_Legacy_ListFireCameraTriggerBehaviour_getItem,
                    item => (global::FenleRel.Live.FireCamera.FireCamera.TriggerBehaviour)item
                );
                // onReceived gets a new managed list built on each callback.
                onReceived.Invoke(items);
            };

        //
        // Property<List<FireCamera.Mode>> (As proxy for List<uint32_t>)
        //
        
        internal static ACS_Property_Legacy_ListFireCameraMode_OnReceived wrapOnReceived(Action<List<global::FenleRel.Live.FireCamera.FireCamera.Mode>> onReceived) =>
            (list, _) =>
            {
                // Same as the trigger list, with each item cast to Mode.
                List<global::FenleRel.Live.FireCamera.FireCamera.Mode> items = GetList(list,
                    FireCameraControlImport.ACS_Legacy_ListFireCameraMode_getSize,
                    FireCameraControlImport.ACS_Legacy_ListFireCameraMode_getItem,
                    item => (global::FenleRel.Live.FireCamera.FireCamera.Mode)item
                );
                onReceived.Invoke(items);
            };

        //
        // Property<List<FireCameraTemperatureRange>>
        //
        
        internal static ACS_Property_Legacy_ListFireCameraTemperatureRange_OnReceived wrapOnReceived(Action<List<FireCameraTemperatureRange>> onReceived) =>
            (list, _) =>
            {
                // Uses the three-argument GetList, so items keep the type the native item getter
                // returns.
                List<FireCameraTemperatureRange> items = GetList(list,
                    FireCameraControlImport.ACS_Legacy_ListFireCameraTemperatureRange_getSize,
                    FireCameraControlImport.ACS_Legacy_ListFireCameraTemperatureRange_getItem
                );
                onReceived.Invoke(items);
            };

        //
        // List Utils
        //

        internal static List<TResultType> GetList<TResultType>(IntPtr list,
            Func<IntPtr, nuint> getSizeFunc,
            Func<IntPtr, nuint, TResultType> getItemFunc)
        {
            // Forwards with IdentityAdapter, so the item type equals the result type.
            return GetList(list, getSizeFunc, getItemFunc, IdentityAdapter<TResultType>);
        }
        
        internal static List<TResultType> GetList<TReturnType, TResultType>(IntPtr list,
            Func<IntPtr, nuint> getSizeFunc,
            Func<IntPtr, nuint, TReturnType> getItemFunc,
            Func<TReturnType, TResultType> adapter)
        {
            // The size is read once before the loop; items are then fetched by index, e.g. size 3
            // fetches indexes 0, 1 and 2, and size 0 returns an empty list.
            nuint size = getSizeFunc(list);
            List<TResultType> items = new List<TResultType>();
            // For an unsigned index starting at 0, the != test stops at the same point as < would.
            for (nuint i = 0; i != size; i++)
            {
                // Each item passes through adapter before being added, so the managed list keeps
                // native index order.
                items.Add(adapter.Invoke(getItemFunc(list, i)));
            }

            return items;
        }

        //
        // Property<int> (With adapter)
        //

        internal static ACS_Property_Int_OnReceived wrapOnReceived<T>(Action<T> onReceived, Func<int, T> adapter) =>
            (value, _) => { onReceived(adapter(value)); };
        
        //
        // Completion
        //

        internal static ACS_OnCompletion wrapOnCompletionFuture(Action onCompletion) =>
            (future) =>
            {
                // The future receives its value, with NoContext, before the status check and
                // before onCompletion.
                FutureImport.ACS_Future_setValue (future, NoContext);
                // onCompletion runs only if this check returns normally.
                ErrorException.CheckExceptionStatus();
                onCompletion();
            };

        /// <summary>
        /// Ignores the context pointer and runs onCompletion directly; the async setters in this
        /// class use this form.
        /// </summary>
        internal static ACS_OnCompletion wrapOnCompletion(Action onCompletion) =>
            (_) => { onCompletion(); };
        
        //
        // Error
        //

        internal static ACS_OnError wrapOnError(Action<Exception> onError) =>
            (err, _) => onError(new ErrorException(new Error(new ErrorACS(err))));

        //
        // Native callback delegates
        //

        internal delegate void ACS_OnCompletion(IntPtr context);
        /// <summary>
        /// Error callbacks receive an ACS_Error followed by the context pointer; wrapOnError wraps
        /// that error for onError.
        /// </summary>
        internal delegate void ACS_OnError(ACS_Error err, IntPtr context);
        /// <summary>
        /// Carries only a context pointer, so image notifications bring no value and the wrapper
        /// simply runs onReceived.
        /// </summary>
        internal delegate void ACS_OnImageReceived(IntPtr context);
        /// <summary>
        /// The one-byte bool marshalling must stay in step with the local function in
        /// wrapOnReceived(Action&lt;bool&gt;).
        /// </summary>
        internal delegate void ACS_Property_Bool_OnReceived([MarshalAs(UnmanagedType.I1)] bool value, IntPtr context);
        /// <summary>
        /// Values typed IntPtr, such as this one, arrive as native handles that must be read
        /// through native getters, as GetString and GetList do for strings and lists.
        /// </summary>
        internal delegate void ACS_Property_CameraInformation_OnReceived(IntPtr value, IntPtr context);
        /// <summary>
        /// Struct-typed values like Circle are passed to the callback directly as the first
        /// parameter.
        /// </summary>
        internal delegate void ACS_Property_Circle_OnReceived(Circle value, IntPtr context);
        internal delegate void ACS_Property_Double_OnReceived(double value, IntPtr context);
        internal delegate void ACS_Property_FileReference_OnReceived(IntPtr value, IntPtr context);
        internal delegate void ACS_Property_Int_OnReceived(int value, IntPtr context);
        internal delegate void ACS_Property_Legacy_FireCameraTemperatureRange_OnReceived(FireCameraTemperatureRange value, IntPtr context);
        /// <summary>
        /// List callbacks receive a list handle that the wrappers read with GetList.
        /// </summary>
        internal delegate void ACS_Property_Legacy_ListFireCameraMode_OnReceived(IntPtr value, IntPtr context);
        internal delegate void ACS_Property_Legacy_ListFireCameraTemperatureRange_OnReceived(IntPtr value, IntPtr context);
        internal delegate void ACS_Property_Legacy_ListFireCameraTriggerBehaviour_OnReceived(IntPtr value, IntPtr context);
        internal delegate void ACS_Property_Line_OnReceived(Line value, IntPtr context);
        internal delegate void ACS_Property_ListTemperatureRange_OnReceived(IntPtr value, IntPtr context);
        internal delegate void ACS_Property_Point_OnReceived(Point value, IntPtr context);
        internal delegate void ACS_Property_Rectangle_OnReceived(Rectangle value, IntPtr context);
        /// <summary>
        /// The string callback receives a pointer that both string wrappers convert: one through
        /// CStringMarshaler directly, the other through GetString.
        /// </summary>
        internal delegate void ACS_Property_String_OnReceived(IntPtr value, IntPtr context);
        internal delegate void ACS_Property_TemperatureRange_OnReceived(TemperatureRange value, IntPtr context);
        internal delegate void ACS_Property_ThermalValue_OnReceived(ThermalValue value, IntPtr context);
        /// <summary>
        /// Tm values are turned into a nullable DateTime by ToDateTime in the matching wrapper.
        /// </summary>
        internal delegate void ACS_Property_Tm_OnReceived(Tm value, IntPtr context);
        /// <summary>
        /// A deleter callback takes only the pointer to release.
        /// </summary>
        internal delegate void ACS_deleter(IntPtr ptr);
    }
}
