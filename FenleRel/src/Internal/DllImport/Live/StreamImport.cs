/*
 * Declares the native stream controls. ACS_Stream_start takes image and error callbacks plus a
 * context block. The others cover stop, streaming and thermal queries, the source handle, and the
 * frame rate in hertz with its minimum and maximum.
 */
using System.Runtime.InteropServices;
using static FenleRel.Internal.ACSWrappers.PropertyACS;

namespace FenleRel.Internal.DllImport.Live;

internal static class StreamImport
{
    private const string LibraryName = "atlas_c_sdk.dll";

    /// <summary>
    /// Sequential layout keeps the fields in declaration order. This way the struct, passed by
    /// value to ACS_Stream_start, lays out as a context value followed by a deleter function
    /// pointer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct ACS_CallbackContext
    {
        public nint context;
        
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public ACS_deleter deleter;
    }

    /// <summary>
    /// Both callbacks are nullable; a null delegate marshals as a null function pointer. The
    /// context struct is copied, so changing it after the call has no effect on what was passed.
    /// </summary>
    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Stream_start(nint stream, [MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnImageReceived? onImageReceived, [MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnError? onError, ACS_CallbackContext context);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Stream_stop(nint stream);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    internal static extern bool ACS_Stream_isStreaming(nint stream);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    internal static extern bool ACS_Stream_isThermal(nint stream);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Stream_getSource(nint stream);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Stream_setFrameRate(nint stream, double hz);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern double ACS_Stream_getFrameRate(nint stream);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern double ACS_Stream_getMinFrameRate(nint stream);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern double ACS_Stream_getMaxFrameRate(nint stream);
}
