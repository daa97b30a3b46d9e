/*
 * Declares the cdecl entry points of atlas_c_sdk.dll that colorize an image, control the color
 * scale and its range, produce the rendered image, and drive a debug window that shows it. Every
 * native object crosses as a bare nint handle, so the compiler cannot tell an image colorizer
 * handle from a colorizer, renderer, image or window handle. The as-conversion calls turn one kind
 * of handle into the kind that another group of calls takes. Flags cross as single bytes, and
 * ranges come back as structs by value.
 */
using FenleRel.Internal.ACSWrappers;
using System.Runtime.InteropServices;

namespace FenleRel.Internal.DllImport.Image {
    internal static class RendererImport {
        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_Renderer_update(nint renderer);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern nint ACS_Renderer_getImage(nint renderer);

        /// <summary>
        /// ColorSpace crosses as its underlying integer, so its values must match the native
        /// enumeration.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_Renderer_setOutputColorSpace(nint renderer, ColorSpace colorSpace);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern nint ACS_Colorizer_asRenderer(nint colorizer);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern nint ACS_ImageColorizer_alloc(nint image);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_ImageColorizer_free(nint colorizer);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern nint ACS_ImageColorizer_asColorizer(nint colorizer);

        /// <summary>
        /// I1 reads the result as one byte, where the default bool marshalling would read a
        /// four-byte Win32 BOOL.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        [return:MarshalAs(UnmanagedType.I1)]
        internal static extern bool ACS_Colorizer_isAutoScale(nint colorizer);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_Colorizer_setAutoScale(nint colorizer, [MarshalAs(UnmanagedType.I1)]bool autoScale);

        /// <summary>
        /// The range comes back by value, so TemperatureRange must keep the same field order and
        /// sizes as the native struct.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern TemperatureRange ACS_Colorizer_getScaleRange(nint colorizer);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern nint ACS_Colorizer_getScaleImage(nint colorizer);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ACS_Colorizer_isRenderScale(nint colorizer);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_Colorizer_setRenderScale(nint colorizer, [MarshalAs(UnmanagedType.I1)]bool renderScale);

        /// <summary>
        /// The title is passed as a pointer to the array's first byte, pinned only for the call and
        /// carrying no length, so any terminator the native side relies on must already be in the
        /// array.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern nint ACS_DebugImageWindow_alloc(byte[] title);

        /// <summary>
        /// C has no overloads, so the positioned variant needs its own export name; x and y are
        /// passed as plain 32-bit ints.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern nint ACS_DebugImageWindow_PosXY_alloc(byte[] title, int x, int y);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        [return:MarshalAs(UnmanagedType.I1)]
        internal static extern bool ACS_DebugImageWindow_poll(nint window);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_DebugImageWindow_update(nint window, nint image);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_DebugImageWindow_free(nint window);
    }
}
