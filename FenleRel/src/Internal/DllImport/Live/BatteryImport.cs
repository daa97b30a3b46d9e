/*
 * Declares the native call that reads the battery percentage through a remote-control handle; the
 * result comes back as a pointer-sized integer.
 */
using System.Runtime.InteropServices;

namespace FenleRel.Internal.DllImport.Live;

internal static class BatteryImport
{
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_Remote_Battery_percentage",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Remote_Battery_percentage(nint remote);
}
