/*
 * Declares the native palette functions: creating, loading and freeing a palette object, reading
 * its name and setting its inverted flag, attaching a palette or a numbered preset to a thermal
 * image, and reading a remote's current and available palettes. Available palettes come back as a
 * list read by size and indexed item. Palettes, images, remotes and lists all cross as IntPtr
 * handles, and presets cross as plain ints. That makes the numeric order of the enums here exactly
 * what the native side receives.
 */
using System;
using System.Runtime.InteropServices;

namespace FenleRel.Internal.DllImport.Image
{
    /// <summary>
    /// Holds only enum, struct and static extern declarations, and every extern uses the Cdecl
    /// calling convention.
    /// </summary>
    internal class PaletteImport
    {
        /// <summary>
        /// Undefined is 0, and each later member counts up by one, so rgb is 3, gray 8 and yuvI420
        /// 11.
        /// </summary>
        internal enum ACS_ColorSpaceType
        {
            ACS_ColorSpaceType_undefined = 0,
            ACS_ColorSpaceType_ycbcr601,
            ACS_ColorSpaceType_ycbcrJfif,
            ACS_ColorSpaceType_rgb,
            ACS_ColorSpaceType_rgba,
            ACS_ColorSpaceType_bgr,
            ACS_ColorSpaceType_bgra,
            ACS_ColorSpaceType_hsv,
            ACS_ColorSpaceType_gray,
            ACS_ColorSpaceType_yuy2,
            ACS_ColorSpaceType_uyvy,
            ACS_ColorSpaceType_yuvI420
        };

        /// <summary>
        /// With the default sequential layout, the three bytes sit at offsets 0 to 2, and the enum,
        /// marshalled as its int base type, aligns to offset 4. The marshalled size is therefore 8.
        /// </summary>
        internal struct ACS_PaletteColor
        {
            byte colorY;
            byte colorCr;
            byte colorCb;
            ACS_ColorSpaceType colorSpace;
        };


        /// <summary>
        /// Values follow member order: plainColor is 0 and jpgFixedLut is 1.
        /// </summary>
        private enum ACS_PaletteMethod
        {
            ACS_PaletteMethod_plainColor,
            ACS_PaletteMethod_jpgFixedLut
        };


        /// <summary>
        /// Members have no explicit values, so arctic is 0 and whitehot is 13. For example, casting
        /// iron to int gives 9 for the preset functions, and reordering the members changes every
        /// number sent.
        /// </summary>
        internal enum ACS_PalettePreset
        {
            ACS_PalettePreset_arctic,
            ACS_PalettePreset_blackhot,
            ACS_PalettePreset_bw,
            ACS_PalettePreset_coldest,
            ACS_PalettePreset_colorWheelRedhot,
            ACS_PalettePreset_colorWheel12,
            ACS_PalettePreset_colorWheel6,
            ACS_PalettePreset_doubleRainbow2,
            ACS_PalettePreset_hottest,
            ACS_PalettePreset_iron,
            ACS_PalettePreset_lava,
            ACS_PalettePreset_rainbow,
            ACS_PalettePreset_rainHC,
            ACS_PalettePreset_whitehot
        };

        // Externs
        // Palette functions
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern IntPtr ACS_Palette_alloc();

        /// <summary>
        /// ACS_Palette_free takes the kind of handle ACS_Palette_alloc returns. Nothing in this
        /// class tracks that handle, so the caller holds it until it is freed.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern void ACS_Palette_free(IntPtr palette);

        /// <summary>
        /// The file name is an IntPtr, so CharSet does not apply, and the caller must marshal the
        /// string to native memory itself.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern IntPtr ACS_Palette_openFromFile(IntPtr fileName);

        /// <summary>
        /// The name comes back as a raw pointer, and the caller reads the characters from it.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern IntPtr ACS_Palette_getName(IntPtr palette);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern bool ACS_Palette_getIsInverted(IntPtr palette);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern void ACS_Palette_setIsInverted(IntPtr palette, bool isInverted);

        // ThermalImage functions
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern IntPtr ACS_ThermalImage_getPalette(IntPtr image);

        /// <summary>
        /// Takes only a preset number, with no image handle, and returns a palette handle for that
        /// preset.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern IntPtr ACS_ThermalImage_getPalettePreset(int palette);

        /// <summary>
        /// Pass the preset as an int cast from ACS_PalettePreset, so the value matches the enum
        /// order above.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern void ACS_ThermalImage_setPalettePreset(IntPtr image, int palette);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern void ACS_ThermalImage_setPalette(IntPtr image, IntPtr palette);

        // Remote palette functions
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern IntPtr ACS_Remote_Palette_currentPalette(IntPtr remote);

        /// <summary>
        /// The returned handle is the list read by ACS_ListRemotePalette_size and
        /// ACS_ListRemotePalette_item.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern IntPtr ACS_Remote_Palette_availablePalettes(IntPtr remote);

        // List Remote Palette
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern nuint ACS_ListRemotePalette_size(IntPtr list);

        /// <summary>
        /// The index is an nuint, the same type size returns, so a loop from 0 while the index is
        /// below size needs no conversion.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern IntPtr ACS_ListRemotePalette_item(IntPtr list, nuint index);
    }
}
