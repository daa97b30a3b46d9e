/*
 * Declares allocation, release and handle conversion for native streamers. Visual and thermal
 * streamers are allocated from a stream source handle and have their own free calls. The
 * as-functions take a streamer handle and return another nint that the caller uses as a streamer,
 * renderer or colorizer handle.
 */
using System.Runtime.InteropServices;

namespace FenleRel.Internal.DllImport.Live;

internal static class StreamerImport
{
    private const string LibraryName = "atlas_c_sdk.dll";

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Streamer_free(nint streamer);
    
    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Streamer_asRenderer(nint streamer);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_VisualStreamer_alloc(nint streamSource);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_VisualStreamer_free(nint streamer);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_VisualStreamer_asStreamer(nint streamer);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_ThermalStreamer_alloc(nint streamSource);
    
    /// <summary>
    /// A second thermal allocator that takes the same stream source handle as
    /// ACS_ThermalStreamer_alloc and also returns an nint handle.
    /// </summary>
    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_ThermalStreamer_alloc_cpu(nint streamSource);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_ThermalStreamer_free(nint streamer);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_ThermalStreamer_asStreamer(nint streamer);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_ThermalStreamer_asColorizer(nint streamer);

    /// <summary>
    /// The callback receives an image handle and a pointer. The delegate must stay referenced for
    /// as long as native code may invoke it, because a collected delegate leaves a dangling
    /// function pointer.
    /// </summary>
    internal delegate void ACS_ThermalImageFunc(nint image, nint ptr);
    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_ThermalStreamer_withThermalImage(nint streamer, [MarshalAs(UnmanagedType.FunctionPtr)] ACS_ThermalImageFunc func, nint context);
}
