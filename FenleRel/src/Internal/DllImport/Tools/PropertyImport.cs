/*
 * Declares the managed entry points into the native atlas_c_sdk.dll for reading, writing and
 * watching property values, grouped by value type. Each group follows one pattern on a native
 * property handle. An asynchronous get or set reports back through PropertyACS delegates plus a
 * context pointer. A blocking getSync or setSync returns or takes the value directly. Twelve of
 * the eighteen groups also have subscribe and unsubscribe for change notifications. The shape and
 * calling convention of every delegate and value struct named here must match the native side,
 * because the marshaler only copies what these signatures describe.
 */
using System;
using System.Runtime.InteropServices;
using FenleRel.Internal.ACSWrappers;

namespace FenleRel.Internal.DllImport.Tools
{
    /// <summary>
    /// Holds no fields or logic. Each member binds to the native export whose name equals the
    /// method name, since no EntryPoint is given, so renaming a method makes that call fail to
    /// resolve when it is first used.
    /// </summary>
    internal static class PropertyImport
    {
        #region Tm

        /// <summary>
        /// Starts an asynchronous read. Both delegates become native function pointers, and the
        /// runtime does not keep them alive after this call returns. The caller must therefore hold
        /// references to them until native code can no longer invoke them.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Tm_get(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_Tm_OnReceived onReceived,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// Returns Tm by value, so the managed Tm layout must match the native struct field for
        /// field. Otherwise every field after the first mismatch is read from the wrong offset.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern Tm ACS_Property_Tm_getSync(IntPtr property);

        /// <summary>
        /// The write reports back through onCompletion in place of a received delegate, with
        /// onError for the failure path. The same delegate lifetime rule as the asynchronous get
        /// applies here.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Tm_set(
            IntPtr property,
            Tm newValue,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnCompletion onCompletion,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// Blocking counterpart of the write above, taking no callbacks or context. Tm has no
        /// subscribe or unsubscribe pair, unlike most groups, so a change can only be seen by
        /// reading again.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Tm_setSync(
            IntPtr property,
            Tm newValue);
        #endregion

        #region String

        /// <summary>
        /// String values reach managed code through ACS_Property_String_OnReceived. How the text
        /// crosses the boundary is decided by that delegate's declaration, not by the CharSet on
        /// this import.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_String_get(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_String_OnReceived onReceived,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// Returns a raw native pointer instead of a string, so the marshaler performs no
        /// conversion and no freeing. The caller reads the characters itself, and nothing in this
        /// declaration says who owns that memory.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern IntPtr ACS_Property_String_getSync(IntPtr property);

        /// <summary>
        /// Takes the new text as an unmanaged pointer, unlike setChars. The bytes therefore live
        /// outside the managed heap, and the garbage collector cannot move them while the
        /// asynchronous write is pending.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_String_set(
            IntPtr property,
            IntPtr newValue, // manual deallocation
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnCompletion onCompletion,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// Pointer form without callbacks. The method does not return until the native function has
        /// returned, so any outcome is known by the time control comes back.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_String_setSync(
            IntPtr property,
            IntPtr newValue); // manual deallocation

        /// <summary>
        /// Registers onReceived for value changes. No error delegate is taken, so only received
        /// values come back through this registration. Keep the delegate referenced until the
        /// matching unsubscribe has returned, or native code may call a pointer whose delegate has
        /// been collected.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_String_subscribe(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_String_OnReceived onReceived,
            IntPtr context);

        /// <summary>
        /// Takes only the property handle, with no delegate or context, so the subscription to
        /// cancel is identified by the handle alone.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_String_unsubscribe(IntPtr property);

        /// <summary>
        /// Byte array form of the asynchronous string write. The runtime passes a pointer to the
        /// array's first element and no length, so the bytes must carry whatever end marker the
        /// native function relies on. CharSet has no effect on a byte[] parameter.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_String_setChars(
            IntPtr property,
            byte[] newValue,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnCompletion onCompletion,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// Blocking byte array write. No string conversion is applied, so the encoding and
        /// termination of the bytes are chosen entirely by the caller.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_String_setSyncChars(
            IntPtr property,
            byte[] newValue);
        #endregion

        #region Bool

        /// <summary>
        /// The boolean result arrives through ACS_Property_Bool_OnReceived, and its marshaling is
        /// fixed on that delegate rather than here.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Bool_get(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_Bool_OnReceived onReceived,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// UnmanagedType.I1 reads the return as a single byte, where zero becomes false and any
        /// nonzero byte becomes true. Without it the default four-byte Win32 BOOL marshaling would
        /// read three extra bytes that the native function may not set.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ACS_Property_Bool_getSync(IntPtr property);

        /// <summary>
        /// I1 sends true as the byte 1 and false as 0. This matches the one-byte return of getSync,
        /// so a value read and then written back keeps its meaning.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Bool_set(
            IntPtr property,
            [MarshalAs(UnmanagedType.I1)] bool newValue,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnCompletion onCompletion,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// Same one-byte marshaling as the asynchronous write, with no callbacks. The result is
        /// settled when the call returns.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Bool_setSync(
            IntPtr property,
            [MarshalAs(UnmanagedType.I1)] bool newValue);

        /// <summary>
        /// Follows the same pairing rule as every subscribe import here: onReceived must stay
        /// reachable until Bool_unsubscribe has returned.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Bool_subscribe(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_Bool_OnReceived onReceived,
            IntPtr context);

        /// <summary>
        /// Ends the bool subscription for this handle. Only after this returns is it safe to drop
        /// the delegate passed to subscribe.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Bool_unsubscribe(IntPtr property);
        #endregion

        #region Int

        /// <summary>
        /// Asynchronous int read. The context pointer is handed to native code unchanged and is
        /// never interpreted by the marshaler.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Int_get(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_Int_OnReceived onReceived,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// C# int is always a 32-bit signed integer, so the native getter must return a 32-bit
        /// value. A 64-bit native return would be truncated to its low half.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern int ACS_Property_Int_getSync(IntPtr property);

        /// <summary>
        /// newValue is passed as a plain 32-bit integer. Range checks, if any, happen on the native
        /// side, because nothing here limits the value.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Int_set(
            IntPtr property,
            int newValue,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnCompletion onCompletion,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// Blocking int write with the same 32-bit width requirement as the getter.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Int_setSync(
            IntPtr property,
            int newValue);

        /// <summary>
        /// Subscribes to int changes. The handle and delegate pair must later be released through
        /// Int_unsubscribe.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Int_subscribe(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_Int_OnReceived onReceived,
            IntPtr context);

        /// <summary>
        /// Cancels the int subscription for this handle only. Other property handles keep their own
        /// subscriptions.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Int_unsubscribe(IntPtr property);
        #endregion

        #region Double

        /// <summary>
        /// Asynchronous double read, following the same callback and context pattern as the other
        /// getters.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Double_get(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_Double_OnReceived onReceived,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// double is blittable, so the 64-bit IEEE value passes through unchanged, including NaN
        /// and infinities produced by native code.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern double ACS_Property_Double_getSync(IntPtr property);

        /// <summary>
        /// Writes a double by value. Precision is kept bit for bit because no conversion is
        /// performed.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Double_set(
            IntPtr property,
            double newValue,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnCompletion onCompletion,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// Blocking double write. Any rounding or clamping happens only inside the native library.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Double_setSync(
            IntPtr property,
            double newValue);

        /// <summary>
        /// Subscribes to double changes, under the delegate lifetime rule that applies to every
        /// subscribe import.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Double_subscribe(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_Double_OnReceived onReceived,
            IntPtr context);

        /// <summary>
        /// Stops double notifications for the handle.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Double_unsubscribe(IntPtr property);
        #endregion

        #region CameraInformation

        /// <summary>
        /// Read-only group: CameraInformation has no set, setSync or subscribe import, so it can
        /// only be fetched.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_CameraInformation_get(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_CameraInformation_OnReceived onReceived,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// Returns an IntPtr rather than a struct, so the caller has to interpret the pointed-to
        /// data and decide on any release. The marshaler does neither.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern IntPtr ACS_Property_CameraInformation_getSync(IntPtr property);
        #endregion

        #region ThermalValue

        /// <summary>
        /// Asynchronous ThermalValue read. The received delegate determines how the value is handed
        /// back.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_ThermalValue_get(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_ThermalValue_OnReceived onReceived,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// Returns ThermalValue by value, so the managed struct layout must match the native one
        /// exactly, including padding.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern ThermalValue ACS_Property_ThermalValue_getSync(IntPtr property);

        /// <summary>
        /// Passes the whole ThermalValue as an argument rather than a pointer to it. No reference
        /// to managed memory is given to native code for this parameter.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_ThermalValue_set(
            IntPtr property,
            ThermalValue newValue,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnCompletion onCompletion,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// Blocking ThermalValue write with the same layout requirement as the getter.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_ThermalValue_setSync(
            IntPtr property,
            ThermalValue newValue);

        /// <summary>
        /// Subscribes to ThermalValue changes. Keep onReceived alive until
        /// ThermalValue_unsubscribe.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_ThermalValue_subscribe(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_ThermalValue_OnReceived onReceived,
            IntPtr context);

        /// <summary>
        /// Ends ThermalValue notifications for this handle.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_ThermalValue_unsubscribe(IntPtr property);
        #endregion

        #region TemperatureRange

        /// <summary>
        /// Asynchronous TemperatureRange read, using the shared onError delegate type that every
        /// asynchronous import in this class takes.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_TemperatureRange_get(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_TemperatureRange_OnReceived onReceived,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// Struct return by value; any field order change in TemperatureRange shifts every later
        /// field on the native side.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern TemperatureRange ACS_Property_TemperatureRange_getSync(IntPtr property);

        /// <summary>
        /// Asynchronous TemperatureRange write. Completion and failure are reported separately
        /// through onCompletion and onError.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_TemperatureRange_set(
            IntPtr property,
            TemperatureRange newValue,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnCompletion onCompletion,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// Blocking TemperatureRange write, taking the struct by value.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_TemperatureRange_setSync(
            IntPtr property,
            TemperatureRange newValue);

        /// <summary>
        /// Change subscription for TemperatureRange, paired with the unsubscribe below.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_TemperatureRange_subscribe(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_TemperatureRange_OnReceived onReceived,
            IntPtr context);

        /// <summary>
        /// Releases the TemperatureRange subscription for this handle.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_TemperatureRange_unsubscribe(IntPtr property);
        #endregion

        #region Point

        /// <summary>
        /// Point, Line, Circle and Rectangle all repeat the full six-call pattern with a struct
        /// passed by value.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Point_get(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_Point_OnReceived onReceived,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// Returns Point by value, so its managed layout must mirror the native struct.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern Point ACS_Property_Point_getSync(IntPtr property);

        /// <summary>
        /// Asynchronous Point write, with the struct passed as an argument.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Point_set(
            IntPtr property,
            Point newValue,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnCompletion onCompletion,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// Blocking Point write.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Point_setSync(
            IntPtr property,
            Point newValue);

        /// <summary>
        /// Point change subscription; the delegate must outlive it.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Point_subscribe(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_Point_OnReceived onReceived,
            IntPtr context);

        /// <summary>
        /// Cancels the Point subscription for the handle.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Point_unsubscribe(IntPtr property);
        #endregion

        #region Line

        /// <summary>
        /// Asynchronous Line read.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Line_get(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_Line_OnReceived onReceived,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// Returns Line by value. A larger struct is still returned through this single call, so
        /// its size must agree on both sides.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern Line ACS_Property_Line_getSync(IntPtr property);

        /// <summary>
        /// Asynchronous Line write.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Line_set(
            IntPtr property,
            Line newValue,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnCompletion onCompletion,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// Blocking Line write.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Line_setSync(
            IntPtr property,
            Line newValue);

        /// <summary>
        /// Line change subscription.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Line_subscribe(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_Line_OnReceived onReceived,
            IntPtr context);

        /// <summary>
        /// Ends the Line subscription.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Line_unsubscribe(IntPtr property);
        #endregion

        #region Circle

        /// <summary>
        /// Asynchronous Circle read.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Circle_get(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_Circle_OnReceived onReceived,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// Circle returned by value, under the same layout rule as the other geometry structs.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern Circle ACS_Property_Circle_getSync(IntPtr property);

        /// <summary>
        /// Asynchronous Circle write.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Circle_set(
            IntPtr property,
            Circle newValue,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnCompletion onCompletion,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// Blocking Circle write.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Circle_setSync(
            IntPtr property,
            Circle newValue);

        /// <summary>
        /// Circle change subscription.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Circle_subscribe(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_Circle_OnReceived onReceived,
            IntPtr context);

        /// <summary>
        /// Ends the Circle subscription.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Circle_unsubscribe(IntPtr property);
        #endregion

        #region Rectangle

        /// <summary>
        /// Asynchronous Rectangle read.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Rectangle_get(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_Rectangle_OnReceived onReceived,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// Rectangle returned by value.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern Rectangle ACS_Property_Rectangle_getSync(IntPtr property);

        /// <summary>
        /// Asynchronous Rectangle write.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Rectangle_set(
            IntPtr property,
            Rectangle newValue,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnCompletion onCompletion,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// Blocking Rectangle write.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Rectangle_setSync(
            IntPtr property,
            Rectangle newValue);

        /// <summary>
        /// Rectangle change subscription.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Rectangle_subscribe(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_Rectangle_OnReceived onReceived,
            IntPtr context);

        /// <summary>
        /// Ends the Rectangle subscription.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Rectangle_unsubscribe(IntPtr property);
        #endregion

        #region FireCameraTemperatureRange

        /// <summary>
        /// The Legacy_ prefix is part of the native export name while the struct name leaves it
        /// out. The method name must keep the prefix because it also serves as the entry point.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Legacy_FireCameraTemperatureRange_get(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_Legacy_FireCameraTemperatureRange_OnReceived onReceived,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// Returns FireCameraTemperatureRange by value. Its layout must match the native struct
        /// behind the Legacy_ export.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern FireCameraTemperatureRange ACS_Property_Legacy_FireCameraTemperatureRange_getSync(IntPtr property);

        /// <summary>
        /// Asynchronous write of the struct, with the usual completion and error delegates.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Legacy_FireCameraTemperatureRange_set(
            IntPtr property,
            FireCameraTemperatureRange newValue,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnCompletion onCompletion,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// Blocking write of the struct.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Legacy_FireCameraTemperatureRange_setSync(
            IntPtr property,
            FireCameraTemperatureRange newValue);

        /// <summary>
        /// Subscribes to changes. The received delegate type also carries the Legacy_ prefix, and
        /// it must stay referenced until unsubscribe.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Legacy_FireCameraTemperatureRange_subscribe(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_Legacy_FireCameraTemperatureRange_OnReceived onReceived,
            IntPtr context);

        /// <summary>
        /// Ends the subscription for this handle.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Legacy_FireCameraTemperatureRange_unsubscribe(IntPtr property);
        #endregion

        #region FileReference

        /// <summary>
        /// Asynchronous FileReference read.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_FileReference_get(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_FileReference_OnReceived onReceived,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// Returns a raw pointer, like the string getter, so any conversion into managed data and
        /// any freeing is left to the caller.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern IntPtr ACS_Property_FileReference_getSync(IntPtr property);

        /// <summary>
        /// newValue is a raw address that the marshaler passes unchanged. Building the pointed-to
        /// data and releasing it is the caller's job.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_FileReference_set(
            IntPtr property,
            IntPtr newValue,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnCompletion onCompletion,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// Blocking FileReference write with the same raw pointer argument.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_FileReference_setSync(
            IntPtr property,
            IntPtr newValue);

        /// <summary>
        /// FileReference change subscription, the last group in this class that can be watched.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_FileReference_subscribe(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_FileReference_OnReceived onReceived,
            IntPtr context);

        /// <summary>
        /// Ends the FileReference subscription.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_FileReference_unsubscribe(IntPtr property);
        #endregion

        #region ListTemperatureRange

        /// <summary>
        /// List groups expose only get and getSync, with no write or subscribe imports.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_ListTemperatureRange_get(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_ListTemperatureRange_OnReceived onReceived,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// Returns one pointer with no separate count. The element count has to come from the
        /// pointed-to data or from another call, because this signature gives no way to learn it.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern IntPtr ACS_Property_ListTemperatureRange_getSync(IntPtr property);
        #endregion

        #region ListFireCameraTemperatureRange

        /// <summary>
        /// Asynchronous read of the Legacy_ list of FireCameraTemperatureRange values.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Legacy_ListFireCameraTemperatureRange_get(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_Legacy_ListFireCameraTemperatureRange_OnReceived onReceived,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// Raw pointer result, interpreted by the caller the same way as the other list getters.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern IntPtr ACS_Property_Legacy_ListFireCameraTemperatureRange_getSync(IntPtr property);
        #endregion

        #region ListFireCameraTriggerBehaviour

        /// <summary>
        /// Asynchronous read of the trigger behaviour list.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Legacy_ListFireCameraTriggerBehaviour_get(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_Legacy_ListFireCameraTriggerBehaviour_OnReceived onReceived,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// Pointer result for the trigger behaviour list. Ownership of that memory is not expressed
        /// here.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern IntPtr ACS_Property_Legacy_ListFireCameraTriggerBehaviour_getSync(IntPtr property);
        #endregion

        #region ListFireCameraMode

        /// <summary>
        /// Asynchronous read of the FireCameraMode list.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern void ACS_Property_Legacy_ListFireCameraMode_get(
            IntPtr property,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_Property_Legacy_ListFireCameraMode_OnReceived onReceived,
            [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError,
            IntPtr context);

        /// <summary>
        /// Pointer result for the mode list, which is left to the caller to decode like the other
        /// Legacy_ lists.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern IntPtr ACS_Property_Legacy_ListFireCameraMode_getSync(IntPtr property);
        #endregion

    }
}
