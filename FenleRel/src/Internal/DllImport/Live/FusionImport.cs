/*
 * Declares the native entry points in atlas_c_sdk.dll for reading a remote's fusion settings and
 * temperature ranges, plus the list accessors for walking the native lists. Each Remote_* call
 * maps a remote handle to an IntPtr handle. A list handle is read by asking for its size and then
 * fetching items by index. CharSet.Unicode has no effect in this file because no parameter or
 * return value is a string.
 */
using FenleRel.Internal.ACSWrappers;
using System.Runtime.InteropServices;

namespace FenleRel.Internal.DllImport.Live;

internal static class FusionImport
{

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Remote_Fusion_activeChannel(IntPtr remote);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Remote_Fusion_pipWindow(IntPtr remote);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Remote_Fusion_msxSupported(IntPtr remote);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Remote_Fusion_fusionAlwaysOn(IntPtr remote);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Remote_Fusion_validModes(IntPtr remote);
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Remote_Fusion_displayMode(IntPtr remote);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Remote_Fusion_fusionSpanLevel(IntPtr remote);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Remote_Fusion_fusionTemperatureRange(IntPtr remote);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Remote_Fusion_distance(IntPtr remote);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Remote_TemperatureRange_ranges(IntPtr remote);

    /// <summary>
    /// nuint matches the width of native size_t in both 32-bit and 64-bit processes. Valid indexes
    /// for the item call run from 0 to size minus 1, so a list of size 0 has no item to fetch.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_ListTemperatureRange_size(IntPtr list);

    /// <summary>
    /// TemperatureRange is returned by value, so its managed layout must match the native struct
    /// field for field; otherwise the fields come back wrong.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
    internal static extern TemperatureRange ACS_ListTemperatureRange_item(IntPtr list, nuint index);

    /// <summary>
    /// selectedIndex returns a handle, not a number, like the other Remote_* getters.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Remote_TemperatureRange_selectedIndex(IntPtr remote);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_ListDisplayMode_size(IntPtr list);

    /// <summary>
    /// Display modes come back as plain Int32 values rather than an enum, so mapping them to
    /// meanings is left to the caller.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
    internal static extern Int32 ACS_ListDisplayMode_item(IntPtr list, nuint index);
}
