using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Image;
using FenleRel.Internal.Utils;

namespace FenleRel.Internal.ACSWrappers.Image;

/// <summary>
/// Owns a native camera-information handle and frees it on dispose. Each getter reads one field and
/// then raises any error the native side reported.
/// </summary>
internal class ImageCameraInformationACS : DisposableObject
{
    private readonly nint cameraInformation;


    /// <summary>
    /// Takes ownership of the handle. It must not be freed elsewhere, or disposing this object
    /// would free it twice.
    /// </summary>
    internal ImageCameraInformationACS(nint cameraInformation)
    {
        this.cameraInformation = cameraInformation;
    }

    /// <summary>
    /// Releases the native handle first, then lets the base class finish its own cleanup.
    /// </summary>
    protected override void DisposeUnmanagedResources()
    {
        ImageCameraInformationImport.ACS_Image_CameraInformation_free(cameraInformation);
        base.DisposeUnmanagedResources();
    }


    internal string ModelName()
    {
        // The native string is copied into a managed string before the error check, so the result
        // exists even if the check then throws.
        var qrt = CStringMarshaler.ToString(ImageCameraInformationImport
            .ACS_Image_CameraInformation_getModelName(cameraInformation));
        // Each native call is followed at once by a status check, so an error is raised against
        // the call that caused it rather than a later one.
        ErrorException.CheckExceptionStatus();
        return qrt;
    }

    internal string Filter()
    {
        var qrt =
            CStringMarshaler.ToString(ImageCameraInformationImport.ACS_Image_CameraInformation_getFilter(
                cameraInformation));
        ErrorException.CheckExceptionStatus();
        return qrt;
    }

    internal string Lens()
    {
        var qrt = CStringMarshaler.ToString(ImageCameraInformationImport.ACS_Image_CameraInformation_getLens(
            cameraInformation));
        ErrorException.CheckExceptionStatus();
        return qrt;
    }

    internal string SerialNumber()
    {
        var qrt =
            CStringMarshaler.ToString(ImageCameraInformationImport.ACS_Image_CameraInformation_getSerialNumber(
                cameraInformation));
        ErrorException.CheckExceptionStatus();
        return qrt;
    }

    internal string ProgramVersion()
    {
        var qrt = CStringMarshaler.ToString(ImageCameraInformationImport
            .ACS_Image_CameraInformation_getProgramVersion(cameraInformation));
        ErrorException.CheckExceptionStatus();
        return qrt;
    }

    internal string ArticleNumber()
    {
        var qrt =
            CStringMarshaler.ToString(ImageCameraInformationImport.ACS_Image_CameraInformation_getArticleNumber(
                cameraInformation));
        ErrorException.CheckExceptionStatus();
        return qrt;
    }

    internal string CalibrationTitle()
    {
        var qrt = CStringMarshaler.ToString(ImageCameraInformationImport
            .ACS_Image_CameraInformation_getCalibrationTitle(cameraInformation));
        ErrorException.CheckExceptionStatus();
        return qrt;
    }

    internal string LensSerialNumber()
    {
        var qrt = CStringMarshaler.ToString(ImageCameraInformationImport
            .ACS_Image_CameraInformation_getLensSerialNumber(cameraInformation));
        ErrorException.CheckExceptionStatus();
        return qrt;
    }

    internal string ArcFileVersion()
    {
        var qrt = CStringMarshaler.ToString(ImageCameraInformationImport
            .ACS_Image_CameraInformation_getArcFileVersion(cameraInformation));
        ErrorException.CheckExceptionStatus();
        return qrt;
    }

    internal string ArcDateTime()
    {
        var qrt =
            CStringMarshaler.ToString(
                ImageCameraInformationImport.ACS_Image_CameraInformation_getArcDateTime(cameraInformation));
        ErrorException.CheckExceptionStatus();
        return qrt;
    }

    internal string ArcSignature()
    {
        var qrt = CStringMarshaler.ToString(ImageCameraInformationImport
            .ACS_Image_CameraInformation_getArcSignature(cameraInformation));
        ErrorException.CheckExceptionStatus();
        return qrt;
    }

    internal string CountryCode()
    {
        var qrt = CStringMarshaler.ToString(ImageCameraInformationImport.ACS_Image_CameraInformation_getCountryCode(
            cameraInformation));
        ErrorException.CheckExceptionStatus();
        return qrt;
    }

    /// <summary>
    /// Returns the lowest value of the camera's measurement range as the native side reports it.
    /// </summary>
    internal ThermalValue RangeMin()
    {
        var qrt =
            ImageCameraInformationImport.ACS_Image_CameraInformation_getRangeMin(cameraInformation);
        ErrorException.CheckExceptionStatus();
        return qrt;
    }

    /// <summary>
    /// Upper end of the measurement range. Together with RangeMin it bounds the values this camera
    /// can report.
    /// </summary>
    internal ThermalValue RangeMax()
    {
        var qrt =
            ImageCameraInformationImport.ACS_Image_CameraInformation_getRangeMax(cameraInformation);
        ErrorException.CheckExceptionStatus();
        return qrt;
    }

    /// <summary>
    /// The native result is already a ushort, so no narrowing cast is needed here.
    /// </summary>
    internal ushort HorizontalFoV()
    {
        var qrt =
            ImageCameraInformationImport.ACS_Image_CameraInformation_getHorizontalFoV(cameraInformation);
        ErrorException.CheckExceptionStatus();
        return qrt;
    }

    /// <summary>
    /// Returned exactly as the native side produces it, with no unit conversion.
    /// </summary>
    internal float FocalLength()
    {
        var qrt =
            ImageCameraInformationImport.ACS_Image_CameraInformation_getFocalLength(cameraInformation);
        ErrorException.CheckExceptionStatus();
        return qrt;
    }
}
