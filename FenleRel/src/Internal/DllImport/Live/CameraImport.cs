/*
 * Declares the native camera lifecycle. ACS_Camera_alloc returns a camera handle, every other call
 * here takes that handle first, and ACS_Camera_free releases it. Authentication, connection and
 * disconnection act on the handle. The getters return further native handles for the importer,
 * exporter, remote control and indexed streams.
 */
using System;
using FenleRel.Internal.ACSWrappers;
using System.Runtime.InteropServices;

namespace FenleRel.Internal.DllImport.Live;

internal static class CameraImport
{
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_Camera_alloc",
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Camera_alloc();

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_Camera_free",
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Camera_free(nint camera);

    /// <summary>
    /// The three byte[] arguments go to native code as pointers to their first byte, so the caller
    /// encodes each string and adds any terminator. timeoutMs becomes -1 at the C# call site when
    /// it is omitted.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_Camera_authenticate",
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern AuthenticationResponse ACS_Camera_authenticate(
        nint camera,
        nint identity,
        byte[] certificatePath,
        byte[] baseName,
        byte[] commonName,
        int timeoutMs = -1);

    /// <summary>
    /// The delegate passed as onDisconnected must stay referenced from managed code for as long as
    /// a disconnection may be reported, because the marshalled function pointer does not keep it
    /// alive.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_Camera_connect",
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern ACS_Error ACS_Camera_connect(nint camera,
        nint identity,
        nint securityParameters,
        [MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnDisconnected onDisconnected,
        nint context,
        nint connectParameters);

    /// <summary>
    /// nint and IntPtr are the same type, so this signature matches ACS_Camera_connect except for
    /// its entry point and public visibility.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_Camera_connect2",
        CallingConvention = CallingConvention.Cdecl)]
    public static extern ACS_Error ACS_Camera_connect2(nint camera,
        IntPtr identity,
        IntPtr securityParameters,
        [MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnDisconnected onDisconnected,
        IntPtr context,
        IntPtr connectParameters);

    /// <summary>
    /// err carries the disconnect result as an ACS_Error, and context is the pointer-sized value
    /// supplied alongside the callback in the connect calls.
    /// </summary>
    public delegate void ACS_OnDisconnected(ACS_Error err, IntPtr context);

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_Camera_disconnect",
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Camera_disconnect(nint camera);

    /// <summary>
    /// MarshalAs I1 reads the return value as a single byte, which matches a C bool rather than the
    /// default four-byte Win32 BOOL.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_Camera_isConnected",
        CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    internal static extern bool ACS_Camera_isConnected(nint camera);

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_Camera_getImporter",
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Camera_getImporter(nint camera);

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_Camera_getExporter",
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Camera_getExporter(nint camera);

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_Camera_getRemoteControl",
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Camera_getRemoteControl(nint camera);

    /// <summary>
    /// The stream count is a size_t, the same type as the index that ACS_Camera_getStream takes.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_Camera_getStreamCount",
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_Camera_getStreamCount(nint camera);

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_Camera_getStream",
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Camera_getStream(nint camera, nuint index);
}
