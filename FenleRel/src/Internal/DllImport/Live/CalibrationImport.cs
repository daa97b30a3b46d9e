/*
 * Declares native calls that each take a remote-control handle. They start a NUC, or read NUC
 * state, shutter state and the NUC interval. ACS_Remote_Calibration_nuc_execute returns nothing,
 * while ACS_Remote_Calibration_nuc_executeSync returns an ACS_Error the caller can check.
 */
using FenleRel.Internal.ACSWrappers;
using System.Runtime.InteropServices;

namespace FenleRel.Internal.DllImport.Live;

internal static class CalibrationImport
{
    /// <summary>
    /// CharSet.Unicode affects only string and char marshalling, and none of these signatures carry
    /// either, so it has no effect here.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_Remote_Calibration_nuc_execute",
        CharSet = CharSet.Unicode,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Remote_Calibration_nuc_execute(nint remote);

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_Remote_Calibration_nuc_executeSync",
        CharSet = CharSet.Unicode,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern ACS_Error ACS_Remote_Calibration_nuc_executeSync(nint remote);

    /// <summary>
    /// nucState, shutterState and nucIntervalSeconds all return raw pointer-sized integers, so the
    /// caller converts each one to whatever managed type it exposes.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_Remote_Calibration_nucState",
        CharSet = CharSet.Unicode,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Remote_Calibration_nucState(nint remote);

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_Remote_Calibration_shutterState",
        CharSet = CharSet.Unicode,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Remote_Calibration_shutterState(nint remote);

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_Remote_Calibration_nucIntervalSeconds",
        CharSet = CharSet.Unicode,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Remote_Calibration_nucIntervalSeconds(nint remote);
}
