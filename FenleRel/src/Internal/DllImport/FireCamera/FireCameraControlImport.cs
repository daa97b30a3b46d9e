/*
 * Declares the atlas_c_sdk.dll entry points that read fire camera control settings from a remote
 * handle, plus the size and item readers for three native list types. Every call uses the Cdecl
 * convention and passes only nint handles, so the managed side never owns or copies the native
 * objects; it just forwards pointers. The list functions all follow one pattern: a getSize call
 * gives the count and a getItem call reads one entry by index. Turning the returned handles and
 * raw ints into managed values is left to the code that calls these bindings.
 */
using System.Runtime.InteropServices;
using FenleRel.Internal.ACSWrappers;

namespace FenleRel.Internal.DllImport.FireCamera;

/// <summary>
/// Internal and static, so these raw bindings are reachable only inside the assembly. Each method
/// is a bare extern with no body, so nothing checks the remote handle, and a zero or freed handle
/// goes straight to native code.
/// </summary>
internal static class FireCameraControlImport
{
    /// <summary>
    /// Each declaration from here through the custom mode and boot logo calls takes the same remote
    /// handle and returns an nint rather than a managed type, so every result is a raw native
    /// pointer or handle that must be wrapped before use.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Legacy_Remote_FireCameraControl_temperatureUnit(nint remote);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Legacy_Remote_FireCameraControl_timeDisplayFormat(nint remote);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Legacy_Remote_FireCameraControl_dateDisplayFormat(nint remote);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Legacy_Remote_FireCameraControl_changeMode(nint remote);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Legacy_Remote_FireCameraControl_currentMode(nint remote);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Legacy_Remote_FireCameraControl_hotSpotShape(nint remote);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Legacy_Remote_FireCameraControl_temperatureIndicator(nint remote);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Legacy_Remote_FireCameraControl_triggerBehaviour(nint remote);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Legacy_Remote_FireCameraControl_availableTriggerBehaviours(nint remote);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Legacy_Remote_FireCameraControl_visibleModes(nint remote);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Legacy_Remote_FireCameraControl_getNfpa(nint remote);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Legacy_Remote_FireCameraControl_getNfpaBw(nint remote);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Legacy_Remote_FireCameraControl_getFire(nint remote);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Legacy_Remote_FireCameraControl_getSearchRescue(nint remote);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Legacy_Remote_FireCameraControl_getHeatDetect(nint remote);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Legacy_Remote_FireCameraControl_getColdDetect(nint remote);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Legacy_Remote_FireCameraControl_getInspect(nint remote);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Legacy_Remote_FireCameraControl_getCustom(nint remote);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Remote_FireCameraControl_CustomMode_isoAboveHighT(nint remote);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Remote_FireCameraControl_CustomMode_isoLinkedHighT(nint remote);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Remote_FireCameraControl_CustomMode_isoLinkedLowT(nint remote);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Legacy_Remote_FireCameraControl_userBootLogo(nint remote);

    /// <summary>
    /// The count comes back as nuint, the native size type. Casting it to int in managed code can
    /// overflow for counts above int.MaxValue, so a loop can instead keep a nuint index.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_Legacy_ListFireCameraMode_getSize(nint list);

    /// <summary>
    /// The index is a nuint, the same type getSize returns, so a loop can count from zero up to
    /// that size without casts. The item comes back as a plain int, and mapping it to a mode value
    /// is up to the caller.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int ACS_Legacy_ListFireCameraMode_getItem(nint list, nuint index);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_Legacy_ListFireCameraTemperatureRange_getSize(nint ranges);

    /// <summary>
    /// FireCameraTemperatureRange is returned by value, so its managed layout must match the native
    /// struct field for field, and each call yields a separate copy.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern FireCameraTemperatureRange ACS_Legacy_ListFireCameraTemperatureRange_getItem(nint ranges, nuint i);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_Legacy_ListFireCameraTriggerBehaviour_getSize(nint list);

    /// <summary>
    /// Follows the same pattern as the mode list: a nuint index in, and a raw int out that the
    /// caller has to interpret.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int ACS_Legacy_ListFireCameraTriggerBehaviour_getItem(nint list, nuint index);
}
