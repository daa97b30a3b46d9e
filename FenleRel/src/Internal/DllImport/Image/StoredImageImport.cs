/*
 * Declares the cdecl entry points of atlas_c_sdk.dll for three kinds of stored image, plain, local
 * and memory, each with a release call and getters for its thermal and visual image handles. The
 * three groups have the same shapes but take distinct handles. Because every handle is a plain
 * nint, passing one kind to another group's function still compiles.
 */
using System.Runtime.InteropServices;

namespace FenleRel.Internal.DllImport.Image {
    internal static class StoredImageImport {
        /// <summary>
        /// This handle is released through its own export; the local and memory variants each have
        /// a separate one below.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_StoredImage_free(nint storedImage);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern nint ACS_StoredImage_getThermalImage(nint storedImage);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern nint ACS_StoredImage_getVisualImage(nint storedImage);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_StoredLocalImage_free(nint storedImage);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern nint ACS_StoredLocalImage_getThermalImage(nint storedImage);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern nint ACS_StoredLocalImage_getVisualImage(nint storedImage);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_StoredMemoryImage_free(nint storedImage);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern nint ACS_StoredMemoryImage_getThermalImage(nint storedImage);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern nint ACS_StoredMemoryImage_getVisualImage(nint storedImage);
    }
}
