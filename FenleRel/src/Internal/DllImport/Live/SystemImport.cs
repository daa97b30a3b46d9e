/*
 * Declares the native system calls on a remote device. The time, time zone name and up-state
 * queries each return an nint. Factory reset and reboot are each offered in two forms: with
 * completion and error callbacks plus a context, or as a synchronous call that returns an
 * ACS_Error.
 */
using System.Runtime.InteropServices;
using FenleRel.Internal.ACSWrappers;
using static FenleRel.Internal.ACSWrappers.PropertyACS;

namespace FenleRel.Internal.DllImport.Live;

internal static class SystemImport
{
    private const string LibraryName = "atlas_c_sdk.dll";

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Remote_System_time(nint remote);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Remote_System_timeZoneName(nint remote);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Remote_System_isSystemUp(nint remote);

    /// <summary>
    /// The completion and error delegates become function pointers for this call, so they must stay
    /// referenced until native code has finished calling them.
    /// </summary>
    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Remote_System_factoryReset_execute(nint remote, [MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnCompletion onCompletion, [MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnError onError, nint context);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern ACS_Error ACS_Remote_System_factoryReset_executeSync(nint remote);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Remote_System_reboot_execute(nint remote, [MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnCompletion onCompletion, [MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnError onError, nint context);
    
    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern ACS_Error ACS_Remote_System_reboot_executeSync(nint remote);
}
