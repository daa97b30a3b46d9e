/*
 * Binds four Cdecl entry points of atlas_c_sdk.dll that each take one native mode handle and
 * return another nint. Only pointers cross the boundary, so interpreting the results falls to the
 * wrapper that calls these bindings.
 */
using System.Runtime.InteropServices;
using FenleRel.Internal.ACSWrappers;

namespace FenleRel.Internal.DllImport.FireCamera;

// Native bridge for FireCameraModeControl
internal static class FireCameraModeControlImport
{
    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Legacy_FireCameraModeControl_visible(nint mode);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Legacy_FireCameraModeControl_available(nint mode);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Legacy_FireCameraModeControl_range(nint mode);

    /// <summary>
    /// Returns a handle rather than a managed collection; reading the ranges behind it needs
    /// further native calls.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Legacy_FireCameraModeControl_availableRanges(nint mode);
}
