/*
 * Declares the cdecl entry points of atlas_c_sdk.dll for a thermal image: allocating and freeing
 * it, checking and opening data from a file or from memory, saving it, and reading its size, units
 * and per-pixel values. Other calls read or change its scale, color distribution settings,
 * orientation and attached metadata. Native objects cross as nint handles, while values, ranges
 * and settings cross as structs or enums by value, so their managed layouts must match the native
 * ones. Paths for open and save go as nint pointers the caller marshals itself, while the checks
 * take byte arrays. Each settings setter that takes a ref struct has a twin bound to the same
 * export that takes a raw pointer instead.
 */
using FenleRel.Image;
using FenleRel.Internal.ACSWrappers;
using System.Runtime.InteropServices;

namespace FenleRel.Internal.DllImport.Image {
    internal static class ThermalImageImport {
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern nint ACS_ThermalImage_alloc();

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_ThermalImage_free(nint thermalImage);

        /// <summary>
        /// The path is a byte array pinned for the call and passed as a bare pointer, so any
        /// terminator the native side needs must be in the array; the I1 return reads a one-byte
        /// bool.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ACS_ThermalImage_isThermalImageFromFile(byte[] path);

        /// <summary>
        /// A bare pointer carries no length, so size is the only bound the native side gets and
        /// must not exceed image.Length; nuint matches the platform's pointer-sized size type.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ACS_ThermalImage_isThermalImageFromMemory(byte[] image, nuint size);

        /// <summary>
        /// Unlike the check, the file name is a raw pointer, so the caller must place the string in
        /// unmanaged memory, keep it alive through the call and release it afterwards.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_ThermalImage_openFromFile(nint thermalImage, nint fileName);

        /// <summary>
        /// The bytes are pinned only while this call runs, and size bounds them as in the memory
        /// check.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_ThermalImage_openFromMemory(nint thermalImage, byte[] image, nuint size);

        /// <summary>
        /// fileFormat crosses as a plain int, so callers convert their format value to the number
        /// the native side expects.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_ThermalImage_saveAs(nint thermalImage, nint filePath, int fileFormat);

        /// <summary>
        /// Same as saveAs, with an extra image handle for the overlay; the path is again a pointer
        /// the caller marshals.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_ThermalImage_saveAsWithOverlay(nint thermalImage, nint filePath, nint overlayImage, int fileFormat);

        /// <summary>
        /// The path comes back as a raw pointer, which the caller has to convert into a managed
        /// string.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern nint ACS_ThermalImage_getFilePath(nint image);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern nint ACS_ThermalImage_getCameraInformation(nint image);

        /// <summary>
        /// DistanceUnit comes back as the enum value itself, so its underlying type must keep the
        /// native size.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern DistanceUnit ACS_ThermalImage_getDistanceUnit(nint image);

        /// <summary>
        /// The unit crosses as the enum itself, so the enum's underlying type must stay four bytes.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern TemperatureUnit ACS_ThermalImage_getTemperatureUnit(nint image);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_ThermalImage_setTemperatureUnit(nint image, TemperatureUnit temperatureUnit);

        /// <summary>
        /// x and y go as 32-bit ints, and the result is a ThermalValue struct returned by value,
        /// whose layout must match the native one.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern ThermalValue ACS_ThermalImage_getValueAt(nint image, int x, int y);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int ACS_ThermalImage_getWidth(nint thermalImage);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int ACS_ThermalImage_getHeight(nint thermalImage);

        /// <summary>
        /// valueBuffer is memory the caller allocates and owns, with bufferSize as its only bound;
        /// the rectangle selecting the region is copied by value.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_ThermalImage_getValues(nint thermalImage, nint valueBuffer, nuint bufferSize, Rectangle rectangle);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern nint ACS_ThermalImage_getSignalData(nint thermalImage);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern nint
        ACS_ThermalImage_getScale(nint thermalImage);

        /// <summary>
        /// min and max are whole ThermalValue structs passed by value, not pointers.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_Scale_setScale(nint scale, ThermalValue min, ThermalValue max);

        /// <summary>
        /// Each bound comes back as its own struct by value, so reading both takes two calls.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern ThermalValue ACS_Scale_getScaleMin(nint scale);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern ThermalValue ACS_Scale_getScaleMax(nint scale);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern ColorDistributionMode ACS_ThermalImage_getColorDistributionMode(nint image);


        /// <summary>
        /// Each settings getter returns its struct by value, so every settings struct needs a
        /// layout matching its native counterpart.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern TemperatureLinearSettings ACS_ThermalImage_getTemperatureLinearSettings(nint image);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_ThermalImage_setTemperatureLinearSettings(nint image);


        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern HistogramEqualizationSettings ACS_ThermalImage_getHistogramEqualizationSettings(nint image);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_ThermalImage_setHistogramEqualizationSettings(nint image);


        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern SignalLinearSettings ACS_ThermalImage_getSignalLinearSettings(nint image);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_ThermalImage_setSignalLinearSettings(nint image);


        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern PlateauHistogramEqSettings ACS_ThermalImage_getPlateauHistogramEqSettings(nint image);

        /// <summary>
        /// The settings go by ref, so the native side receives the address of the caller's struct
        /// for the duration of the call.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_ThermalImage_setPlateauHistogramEqSettings(nint image, ref PlateauHistogramEqSettings settings);

        /// <summary>
        /// EntryPoint binds this to the same export as the ref overload; with the pointer typed as
        /// nint, passing zero hands the native function a null settings pointer, which a ref
        /// parameter can never produce.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", EntryPoint = "ACS_ThermalImage_setPlateauHistogramEqSettings", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_ThermalImage_setPlateauHistogramEqSettingsDefault(nint image, nint alwaysZero);


        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern DdeSettings ACS_ThermalImage_getDdeSettings(nint image);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_ThermalImage_setDdeSettings(nint image, ref DdeSettings settings);

        /// <summary>
        /// The same null-pointer twin as the plateau setter, here bound to the Dde export.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", EntryPoint = "ACS_ThermalImage_setDdeSettings", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_ThermalImage_setDdeSettingsDefault(nint image, nint alwaysZero);


        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern EntropySettings ACS_ThermalImage_getEntropySettings(nint image);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_ThermalImage_setEntropySettings(nint image, ref EntropySettings settings);

        [DllImport("atlas_c_sdk.dll", EntryPoint = "ACS_ThermalImage_setEntropySettings", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_ThermalImage_setEntropySettingsDefault(nint image, nint alwaysZero);


        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern AdeSettings ACS_ThermalImage_getAdeSettings(nint image);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_ThermalImage_setAdeSettings(nint image, ref AdeSettings settings);

        [DllImport("atlas_c_sdk.dll", EntryPoint = "ACS_ThermalImage_setAdeSettings", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_ThermalImage_setAdeSettingsDefault(nint image, nint alwaysZero);


        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern FsxSettings ACS_ThermalImage_getFsxSettings(nint image);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_ThermalImage_setFsxSettings(nint image, ref FsxSettings settings);

        /// <summary>
        /// The same pairing again for the Fsx export, so both declarations reach one native
        /// function.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", EntryPoint = "ACS_ThermalImage_setFsxSettings", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_ThermalImage_setFsxSettingsDefault(nint image, nint alwaysZero);


        /// <summary>
        /// Isotherms and measurements come back as handles rather than values.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern nint ACS_ThermalImage_getIsotherms(nint image);


        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern nint ACS_ThermalImage_getMeasurements(nint image);

        /// <summary>
        /// The angle and the flip type both cross as plain ints, so callers convert their values
        /// before the call.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_ThermalImage_setRotationAngle(nint image, int angle);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_ThermalImage_setFlipType(nint image, int flipType);


        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern nint ACS_ThermalImage_getGpsInformation(nint image);

        /// <summary>
        /// The setters for Gps, compass and display settings take handles to native objects rather
        /// than structs, so the caller must hold a valid handle of the matching kind.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_ThermalImage_setGpsInformation(nint image, nint gps);


        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern nint ACS_ThermalImage_getCompassInformation(nint image);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_ThermalImage_setCompassInformation(nint image, nint compassInformation);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern nint ACS_ThermalImage_getVoiceAnnotation(nint image);


        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern nint ACS_ThermalImage_getDisplaySettings(nint image);

        [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_ThermalImage_setDisplaySettings(nint image, nint displaySettings);


        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern nint ACS_ThermalImage_getFusion(nint image);
    }
}
