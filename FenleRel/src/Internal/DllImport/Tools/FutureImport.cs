/*
 * Declares the native future handle. ACS_Future_alloc creates one, ACS_Future_setValue or
 * ACS_Future_setError fills it, ACS_Future_get reads the stored value back as an IntPtr, and
 * ACS_Future_free releases it.
 */
using System.Runtime.InteropServices;
using FenleRel.Internal.ACSWrappers;

namespace FenleRel.Internal.DllImport.Tools;

internal static class FutureImport
{
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Future_alloc();

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Future_free(IntPtr future);

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Future_get(IntPtr future);

    /// <summary>
    /// The value is an opaque pointer with no size or type attached, so the writer and the reader
    /// must agree on what it points to.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Future_setValue(IntPtr future, IntPtr value);

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Future_setError(IntPtr future, ACS_Error error);
}
