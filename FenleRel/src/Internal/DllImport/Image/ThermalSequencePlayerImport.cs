/*
 * Declares the native entry points for opening a recorded thermal sequence and moving through its
 * frames. ACS_ThermalSequencePlayer_alloc returns a player handle, every other function here takes
 * that handle as its first argument, and ACS_ThermalSequencePlayer_free releases it. Frames are
 * reached in three ways: by index, by stepping a position (first, last, previous, next, selected
 * index), or by passing a callback that the native side invokes per frame. Handles and frames
 * cross the boundary as pointer-sized integers, so the managed side does not track their lifetime.
 */
using System.Runtime.InteropServices;

namespace FenleRel.Internal.DllImport.Image;

internal static class ThermalSequencePlayerImport
{
    /// <summary>
    /// filePath is a raw pointer, so the caller marshals the path string itself and keeps that
    /// memory valid for the call. The returned handle belongs to the caller until it is passed to
    /// ACS_ThermalSequencePlayer_free.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
         EntryPoint = "ACS_ThermalSequencePlayer_alloc",
         CharSet = CharSet.Auto,
         CallingConvention = CallingConvention.Cdecl)]
     internal static extern nint ACS_ThermalSequencePlayer_alloc(nint filePath);

     /// <summary>
     /// Pass each handle from ACS_ThermalSequencePlayer_alloc here once, and use it with no other
     /// function afterwards.
     /// </summary>
     [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
         EntryPoint = "ACS_ThermalSequencePlayer_free",
         CharSet = CharSet.Auto,
         CallingConvention = CallingConvention.Cdecl)]
     internal static extern void ACS_ThermalSequencePlayer_free(nint player);

     /// <summary>
     /// The count comes back as a native size_t, which is 8 bytes wide in a 64-bit process, so
     /// narrowing it to int needs a checked conversion.
     /// </summary>
     [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
         EntryPoint = "ACS_ThermalSequencePlayer_frameCount",
         CharSet = CharSet.Auto,
         CallingConvention = CallingConvention.Cdecl)]
     internal static extern nuint ACS_ThermalSequencePlayer_frameCount(nint player);

     /// <summary>
     /// The frame comes back as a raw pointer, and index is the same size_t width as the count from
     /// ACS_ThermalSequencePlayer_frameCount.
     /// </summary>
     [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
         EntryPoint = "ACS_ThermalSequencePlayer_getFrame",
         CharSet = CharSet.Auto,
         CallingConvention = CallingConvention.Cdecl)]
     internal static extern nint ACS_ThermalSequencePlayer_getFrame(nint player, nuint index);

     [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
         EntryPoint = "ACS_ThermalSequencePlayer_getCurrentFrame",
         CharSet = CharSet.Auto,
         CallingConvention = CallingConvention.Cdecl)]
     internal static extern nint ACS_ThermalSequencePlayer_getCurrentFrame(nint player);

     [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
         EntryPoint = "ACS_ThermalSequencePlayer_first",
         CharSet = CharSet.Auto,
         CallingConvention = CallingConvention.Cdecl)]
     internal static extern void ACS_ThermalSequencePlayer_first(nint player);

     [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
         EntryPoint = "ACS_ThermalSequencePlayer_last",
         CharSet = CharSet.Auto,
         CallingConvention = CallingConvention.Cdecl)]
     internal static extern void ACS_ThermalSequencePlayer_last(nint player);

     /// <summary>
     /// previous and next return a bool with default marshalling, which reads a four-byte Win32
     /// BOOL.
     /// </summary>
     [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
         EntryPoint = "ACS_ThermalSequencePlayer_previous",
         CharSet = CharSet.Auto,
         CallingConvention = CallingConvention.Cdecl)]
     internal static extern bool ACS_ThermalSequencePlayer_previous(nint player);

     [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
         EntryPoint = "ACS_ThermalSequencePlayer_next",
         CharSet = CharSet.Auto,
         CallingConvention = CallingConvention.Cdecl)]
     internal static extern bool ACS_ThermalSequencePlayer_next(nint player);

     [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
         EntryPoint = "ACS_ThermalSequencePlayer_getSelectedIndex",
         CharSet = CharSet.Auto,
         CallingConvention = CallingConvention.Cdecl)]
     internal static extern nuint ACS_ThermalSequencePlayer_getSelectedIndex(nint player);

     [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
         EntryPoint = "ACS_ThermalSequencePlayer_setSelectedIndex",
         CharSet = CharSet.Auto,
         CallingConvention = CallingConvention.Cdecl)]
     internal static extern void ACS_ThermalSequencePlayer_setSelectedIndex(nint player, nuint newIndex);

     /// <summary>
     /// The frame rate is exchanged as a double, both here and in the setter below.
     /// </summary>
     [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
         EntryPoint = "ACS_ThermalSequencePlayer_getFrameRate",
         CharSet = CharSet.Auto,
         CallingConvention = CallingConvention.Cdecl)]
     internal static extern double ACS_ThermalSequencePlayer_getFrameRate(nint player);

     [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
         EntryPoint = "ACS_ThermalSequencePlayer_setFrameRate",
         CharSet = CharSet.Auto,
         CallingConvention = CallingConvention.Cdecl)]
     internal static extern void ACS_ThermalSequencePlayer_setFrameRate(nint player, double newFramerate);

     /// <summary>
     /// Callback shape for the frame-visiting functions below: frame is a native frame pointer and
     /// context is a pointer-sized value supplied alongside the callback. The delegate instance
     /// must stay referenced from managed code for as long as native code may call it, because the
     /// marshalled function pointer does not keep it alive.
     /// </summary>
     internal delegate void ACS_WithFrame(nint frame, nint context);
     [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
         EntryPoint = "ACS_ThermalSequencePlayer_withFrame",
         CharSet = CharSet.Auto,
         CallingConvention = CallingConvention.Cdecl)]
     internal static extern void ACS_ThermalSequencePlayer_withFrame(nint player, nuint index, ACS_WithFrame frameFunction, nint context);

     /// <summary>
     /// context lets a callback recover caller state, for example a GCHandle converted with
     /// GCHandle.ToIntPtr and turned back with GCHandle.FromIntPtr inside the callback.
     /// </summary>
     [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
         EntryPoint = "ACS_ThermalSequencePlayer_forEach",
         CharSet = CharSet.Auto,
         CallingConvention = CallingConvention.Cdecl)]
     internal static extern void ACS_ThermalSequencePlayer_forEach(nint player, ACS_WithFrame frameFunction, nint context);

     /// <summary>
     /// firstIndex and lastIndex bound the frames handed to frameFunction, using the same size_t
     /// index type as ACS_ThermalSequencePlayer_getFrame.
     /// </summary>
     [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
         EntryPoint = "ACS_ThermalSequencePlayer_forEachInRange",
         CharSet = CharSet.Auto,
         CallingConvention = CallingConvention.Cdecl)]
     internal static extern void ACS_ThermalSequencePlayer_forEachInRange(nint player, nuint firstIndex, nuint lastIndex, ACS_WithFrame frameFunction, nint context);

     /// <summary>
     /// Variant callback that also receives each frame's index.
     /// ACS_ThermalSequencePlayer_forEachEnumerate uses it, so the caller does not need a counter
     /// of its own.
     /// </summary>
     internal delegate void ACS_WithIndexedFrame(nuint index, nint frame, nint context);
     [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
         EntryPoint = "ACS_ThermalSequencePlayer_forEachEnumerate",
         CharSet = CharSet.Auto,
         CallingConvention = CallingConvention.Cdecl)]
     internal static extern void ACS_ThermalSequencePlayer_forEachEnumerate(nint player, nuint firstIndex, nuint lastIndex, ACS_WithIndexedFrame indexedFrameFunction);
}
