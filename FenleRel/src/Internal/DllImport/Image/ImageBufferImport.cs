/*
 * Declares two groups of Cdecl bindings into atlas_c_sdk.dll. One allocates, frees and describes
 * native image buffers and runs a managed callback against a buffer. The other reads fields from a
 * native camera information object and frees it. All objects are addressed by nint handles, so
 * their lifetime stays on the native side, and each kind has its own free call. Pixel data is
 * exposed only as a raw pointer together with width, height, stride and bytes per pixel.
 */
using System.Runtime.InteropServices;
using FenleRel.Image;

namespace FenleRel.Internal.DllImport.Image;

using static ACSWrappers.Image.ImageBufferACS;
using static ACSWrappers.Image.ImageCameraInformationACS;
using ACSWrappers;

#region // Image buffer object handling
internal static class ImageBufferImport
{
    /// <summary>
    /// Returns a new buffer handle that is later released with ACS_ImageBuffer_free. After that
    /// call, the handle must not be passed to any other function here.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern nint ACS_ImageBuffer_alloc();

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void ACS_ImageBuffer_free(nint buffer);

    /// <summary>
    /// Gives a raw pointer to the pixel bytes, usable only while the buffer lives. To reach pixel
    /// (x, y), add y times stride and x times bytes per pixel. For example, with stride 1920 and 3
    /// bytes per pixel, pixel (2, 1) starts 1920 + 6 = 1926 bytes in.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern nint ACS_ImageBuffer_getData(nint buffer);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int ACS_ImageBuffer_getWidth(nint buffer);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int ACS_ImageBuffer_getHeight(nint buffer);

    /// <summary>
    /// Step through rows by this value. Width times bytes per pixel covers only the image bytes of
    /// a row and need not equal the stride.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int ACS_ImageBuffer_getStride(nint buffer);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern ColorSpace ACS_ImageBuffer_getColorSpace(nint buffer);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern PixelType ACS_ImageBuffer_getPixelType(nint buffer);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int ACS_ImageBuffer_getBytesPerPixel(nint buffer);

    // Image mutators
    internal delegate void ACS_ImageMutator(nint image);

    /// <summary>
    /// The mutator delegate is marshalled to a native function pointer that receives an image
    /// handle. The marshaller keeps the delegate alive only for the duration of this call, so
    /// native code must not hold on to that pointer for later use.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void ACS_ImageBuffer_with(nint buffer, ACS_ImageMutator mutator);
}
#endregion

#region // Image camera information object handling

/// <summary>
/// Reads fields of a native camera information object. Most fields come back as raw nint pointers
/// that the caller must interpret, while the range, field of view and focal length come back as
/// value types.
/// </summary>
internal static class ImageCameraInformationImport
{
    /// <summary>
    /// Releases the camera information handle; none of the getters below may be called with that
    /// handle afterwards.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void ACS_Image_CameraInformation_free(nint cameraInformation);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern nint ACS_Image_CameraInformation_getModelName(nint cameraInfo);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern nint ACS_Image_CameraInformation_getFilter(nint cameraInfo);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern nint ACS_Image_CameraInformation_getLens(nint cameraInfo);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern nint ACS_Image_CameraInformation_getSerialNumber(nint cameraInfo);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern nint ACS_Image_CameraInformation_getProgramVersion(nint cameraInfo);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern nint ACS_Image_CameraInformation_getArticleNumber(nint cameraInfo);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern nint ACS_Image_CameraInformation_getCalibrationTitle(nint cameraInfo);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern nint ACS_Image_CameraInformation_getLensSerialNumber(nint cameraInfo);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern nint ACS_Image_CameraInformation_getArcFileVersion(nint cameraInfo);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern nint ACS_Image_CameraInformation_getArcDateTime(nint cameraInfo);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern nint ACS_Image_CameraInformation_getArcSignature(nint cameraInfo);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern nint ACS_Image_CameraInformation_getCountryCode(nint cameraInfo);

    /// <summary>
    /// Both range limits are returned as ThermalValue structs by value, so each call gives a
    /// separate copy, and the struct layout must match the native one.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern ThermalValue ACS_Image_CameraInformation_getRangeMin(nint cameraInfo);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern ThermalValue ACS_Image_CameraInformation_getRangeMax(nint cameraInfo);

    /// <summary>
    /// Field of view comes back as an unsigned 16-bit value and focal length as a float. Both are
    /// blittable, so they are marshalled directly with no conversion.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern ushort ACS_Image_CameraInformation_getHorizontalFoV(nint cameraInfo);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern float ACS_Image_CameraInformation_getFocalLength(nint cameraInfo);
}
#endregion
