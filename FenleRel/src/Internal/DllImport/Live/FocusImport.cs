/*
 * Declares the native entry points in atlas_c_sdk.dll that control a remote's focus: autofocus,
 * moving the focus distance in either direction at a given FocusSpeed, stopping that movement, and
 * getting handles for distance, calculation method and position. Each action has two forms. The
 * callback form takes completion and error delegates plus a context pointer; the Sync form takes
 * no callbacks. Every call uses Cdecl and takes the remote handle first.
 */
using FenleRel.Internal.ACSWrappers;
using System.Runtime.InteropServices;

namespace FenleRel.Internal.DllImport.Live;

internal static class FocusImport
{
    /// <summary>
    /// The delegates are marshaled as raw function pointers, and these do not keep the managed
    /// delegate alive. The caller must hold a reference to each delegate until the native side has
    /// called it. The context pointer is an opaque value passed to the native call alongside the
    /// callbacks.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Remote_Focus_autofocus_execute(IntPtr remote,
        [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnCompletion onCompletion,
        [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError, IntPtr context);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Remote_Focus_autofocus_executeSync(IntPtr remote);

    /// <summary>
    /// FocusSpeed is passed by value as its enum's underlying integer, so its values must match the
    /// ones the native library expects.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Remote_Focus_distanceStartIncrease_execute(IntPtr remote,
        [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnCompletion onCompletion,
        [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError, IntPtr context, FocusSpeed speed);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Remote_Focus_distanceStartIncrease_executeSync(IntPtr remote, FocusSpeed speed);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Remote_Focus_distanceStartDecrease_execute(IntPtr remote,
        [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnCompletion onCompletion,
        [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError, IntPtr context, FocusSpeed speed);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Remote_Focus_distanceStartDecrease_executeSync(IntPtr remote, FocusSpeed speed);

    /// <summary>
    /// Stop takes no speed; it is the counterpart to both distanceStart calls.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Remote_Focus_distanceStop_execute(IntPtr remote,
        [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnCompletion onCompletion,
        [MarshalAs(UnmanagedType.FunctionPtr)] PropertyACS.ACS_OnError onError, IntPtr context);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Remote_Focus_distanceStop_executeSync(IntPtr remote);

    /// <summary>
    /// These three getters return IntPtr handles rather than values; reading what they point to is
    /// left to the code that calls them.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Remote_Focus_distance(IntPtr remote);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Remote_Focus_calculationMethod(IntPtr remote);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Remote_Focus_position(IntPtr remote);

}
