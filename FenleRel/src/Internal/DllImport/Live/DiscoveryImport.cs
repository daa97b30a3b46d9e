/*
 * Declares native camera discovery. ACS_Discovery_alloc returns a discovery handle, which runs a
 * scan over a set of communication interfaces and reports through four callbacks: camera found,
 * interface error, camera lost and interface finished. Found cameras arrive as discovered-camera
 * pointers, whose identity and display name are read with the ACS_DiscoveredCamera functions.
 * ACS_Discovery_stop and ACS_Discovery_isScanning control and query the scan, and
 * ACS_Discovery_free releases the handle.
 */
using System.Runtime.InteropServices;
using FenleRel.Internal.ACSWrappers;

namespace FenleRel.Internal.DllImport.Live;

internal static class DiscoveryImport
{
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_Discovery_alloc",
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Discovery_alloc();

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_Discovery_free",
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Discovery_free(nint discovery);

    /// <summary>
    /// All four delegates must stay referenced from managed code, for example in fields, for as
    /// long as native code may call them, because the marshalled function pointers do not keep them
    /// alive. context is a single pointer-sized value supplied with all four callbacks.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_Discovery_scan",
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Discovery_scan(
                                    nint discovery,
                                    CommunicationInterface interfaces,
                                    [MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnCameraFound onCameraFound,
                                    [MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnDiscoveryError onDiscoveryError,
                                    [MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnCameraLost onCameraLost,
                                    [MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnDiscoveryFinished onDiscoveryFinished,
                                    nint context
        );

    /// <summary>
    /// A found camera arrives as a discovered-camera pointer. Its identity and display name are
    /// read with ACS_DiscoveredCamera_getIdentity and ACS_DiscoveredCamera_getDisplayName.
    /// </summary>
    public delegate void ACS_OnCameraFound(nint discoveredCamera, nint context);
    public delegate void ACS_OnDiscoveryError(
                                    CommunicationInterface communicationInterface,
                                    ACS_Error error,
                                    nint context
        );
    /// <summary>
    /// A lost camera is reported by identity pointer, not by discovered-camera pointer, so matching
    /// it to an earlier found camera means comparing identities.
    /// </summary>
    public delegate void ACS_OnCameraLost(nint identity, nint context);

    /// <summary>
    /// The finished callback names the communication interface it concerns, alongside the shared
    /// context.
    /// </summary>
    public delegate void ACS_OnDiscoveryFinished(
        CommunicationInterface communicationInterface,
        nint context
    );

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_Discovery_stop",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Discovery_stop(nint discovery);

    /// <summary>
    /// MarshalAs I1 reads the return value as a one-byte C bool instead of the default four-byte
    /// Win32 BOOL.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_Discovery_isScanning",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    internal static extern bool ACS_Discovery_isScanning(nint discovery);

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_DiscoveredCamera_getIdentity",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_DiscoveredCamera_getIdentity(nint discoveredCamera);

    /// <summary>
    /// The display name comes back as a raw pointer rather than a string, so the caller reads it
    /// with a Marshal.PtrToString method that matches the native encoding.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_DiscoveredCamera_getDisplayName",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_DiscoveredCamera_getDisplayName(nint discoveredCamera);
}
