/*
 * Declares the cdecl entry points of the native atlas_c_sdk library that the other wrappers share:
 * error lookup, the ACS_String, ACS_NativeString and ACS_ByteBuffer handle types, and the logger
 * level and sink. Each create function returns an opaque IntPtr handle that is later passed to the
 * matching get and free functions. Text and byte results come back as raw pointers, which the
 * caller reads with Marshal itself.
 */
using System.Runtime.InteropServices;
using FenleRel.Internal.ACSWrappers;

namespace FenleRel.Internal.DllImport.Tools;

internal static class CommonImport
{
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int ACS_getErrorCondition(ACS_Error err);

    /// <summary>
    /// The return is declared as IntPtr rather than string, because a string return would make the
    /// marshaler free the returned memory. Callers decode the text with a Marshal.PtrToString
    /// method.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_getLastErrorMessage(ACS_Error error);

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int ACS_getLastErrorCode();
    
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_getLastErrorCategory();
    
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern ACS_Error ACS_getLastError();
    
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_getErrorMessage(ACS_Error error);

    /* ***** ACS_String ***** */
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_String_createFrom(byte[] chars);

    /// <summary>
    /// Releases a handle made by ACS_String_createFrom. That function's byte[] argument is pinned
    /// only for the duration of the call, and no length is passed with it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_String_free(IntPtr str);

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_String_get(IntPtr str);
    
    /* ***** ACS_NativeString ***** */
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_NativeString_createFrom(byte[] chars);

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_NativeString_free(IntPtr str);

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_NativeString_get(IntPtr str);
    
    /* ***** ACS_ByteBuffer ***** */
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_ByteBuffer_createFrom(byte[] data, nuint size);
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_ByteBuffer_free(IntPtr byteBuffer);
    /// <summary>
    /// The native function returns a pointer with no length, so ACS_ByteBuffer_getSize is needed to
    /// know how many bytes belong to the buffer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_ByteBuffer_getData(IntPtr buffer);
    /// <summary>
    /// Use this together with ACS_ByteBuffer_getData on the same handle. For example, a size of 16
    /// means Marshal.Copy(getData(buf), dest, 0, 16), after casting the nuint to int.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_ByteBuffer_getSize(IntPtr buffer);
    
    /* ***** ACS_Logger ***** */
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int ACS_Logger_getLevel();
    
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Logger_setLevel(int level);
    
    /// <summary>
    /// When native code invokes this delegate, the runtime uses length (parameter index 1) to copy
    /// that many bytes into a new managed array. For example, a length of 5 yields a 5-byte
    /// message.
    /// </summary>
    public delegate void ACS_LogCallback([MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] message, nuint length, IntPtr context);

    /// <summary>
    /// The runtime builds a native function pointer for the delegate but does not keep the delegate
    /// alive. Managed code must hold a reference for as long as the sink stays installed, or the GC
    /// can collect the delegate.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Logger_setSink(
        ACS_LogCallback callback,
        IntPtr context);
}
