/*
 * Wraps a native camera-information handle and reads one field per call. Text getters pass the
 * native result through CStringMarshaler.ToString; the range, field-of-view and focal-length
 * getters return the native value directly. ErrorException.CheckExceptionStatus runs after every
 * native call and before the value is returned. The handle comes from the caller, for example
 * ThermalImageACS.GetCameraInformation, and is released only when this object is disposed.
 */
using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Image;
using FenleRel.Internal.Utils;

namespace FenleRel.Internal.ACSWrappers.Image;

/// <summary>
/// Disposable because it owns the handle. Disposing it calls ACS_Image_CameraInformation_free, and
/// after that no getter may read the handle again.
/// </summary>
internal class ImageCameraInformationACS : DisposableObject
{
    /// <summary>
    /// Handle taken as-is from the constructor and never replaced, so every getter reads the same
    /// native object.
    /// </summary>
    private readonly nint cameraInformation;


    /// <summary>
    /// Makes no copy and no check, so a zero handle is passed on unchanged to every native getter.
    /// </summary>
    internal ImageCameraInformationACS(nint cameraInformation)
    {
        this.cameraInformation = cameraInformation;
    }

    protected override void DisposeUnmanagedResources()
    {
        // The native object is freed first, and only then does the base cleanup run.
        ImageCameraInformationImport.ACS_Image_CameraInformation_free(cameraInformation);
        base.DisposeUnmanagedResources();
    }


    /// <summary>
    /// Each string getter follows the same three steps: call the native getter, convert the
    /// returned C string, then check the error status. The conversion comes before the check, so it
    /// runs even when the call reported an error.
    /// </summary>
    internal string ModelName()
    {
        var modelName = CStringMarshaler.ToString(ImageCameraInformationImport
            .ACS_Image_CameraInformation_getModelName(cameraInformation));
        ErrorException.CheckExceptionStatus();
        return modelName;
    }

    internal string Filter()
    {
        var filter =
            CStringMarshaler.ToString(ImageCameraInformationImport.ACS_Image_CameraInformation_getFilter(
                cameraInformation));
        ErrorException.CheckExceptionStatus();
        return filter;
    }

    internal string Lens()
    {
        var lens = CStringMarshaler.ToString(ImageCameraInformationImport.ACS_Image_CameraInformation_getLens(
            cameraInformation));
        ErrorException.CheckExceptionStatus();
        return lens;
    }

    internal string SerialNumber()
    {
        var serialNumber =
            CStringMarshaler.ToString(ImageCameraInformationImport.ACS_Image_CameraInformation_getSerialNumber(
                cameraInformation));
        ErrorException.CheckExceptionStatus();
        return serialNumber;
    }

    internal string ProgramVersion()
    {
        var programVersion = CStringMarshaler.ToString(ImageCameraInformationImport
            .ACS_Image_CameraInformation_getProgramVersion(cameraInformation));
        ErrorException.CheckExceptionStatus();
        return programVersion;
    }

    internal string ArticleNumber()
    {
        var articleNumber =
            CStringMarshaler.ToString(ImageCameraInformationImport.ACS_Image_CameraInformation_getArticleNumber(
                cameraInformation));
        ErrorException.CheckExceptionStatus();
        return articleNumber;
    }

    internal string CalibrationTitle()
    {
        var calibrationTitle = CStringMarshaler.ToString(ImageCameraInformationImport
            .ACS_Image_CameraInformation_getCalibrationTitle(cameraInformation));
        ErrorException.CheckExceptionStatus();
        return calibrationTitle;
    }

    internal string LensSerialNumber()
    {
        var lensSerialNumber = CStringMarshaler.ToString(ImageCameraInformationImport
            .ACS_Image_CameraInformation_getLensSerialNumber(cameraInformation));
        ErrorException.CheckExceptionStatus();
        return lensSerialNumber;
    }

    internal string ArcFileVersion()
    {
        var arcFileVersion = CStringMarshaler.ToString(ImageCameraInformationImport
            .ACS_Image_CameraInformation_getArcFileVersion(cameraInformation));
        ErrorException.CheckExceptionStatus();
        return arcFileVersion;
    }

    internal string ArcDateTime()
    {
        var arcDateTime =
            CStringMarshaler.ToString(
                ImageCameraInformationImport.ACS_Image_CameraInformation_getArcDateTime(cameraInformation));
        ErrorException.CheckExceptionStatus();
        return arcDateTime;
    }

    internal string ArcSignature()
    {
        var arcSignature = CStringMarshaler.ToString(ImageCameraInformationImport
            .ACS_Image_CameraInformation_getArcSignature(cameraInformation));
        ErrorException.CheckExceptionStatus();
        return arcSignature;
    }

    internal string CountryCode()
    {
        var countryCode = CStringMarshaler.ToString(ImageCameraInformationImport.ACS_Image_CameraInformation_getCountryCode(
            cameraInformation));
        ErrorException.CheckExceptionStatus();
        return countryCode;
    }

    /// <summary>
    /// RangeMin and RangeMax hand back the ThermalValue exactly as the native call returns it, with
    /// no unit conversion here.
    /// </summary>
    internal ThermalValue RangeMin()
    {
        var rangeMin =
            ImageCameraInformationImport.ACS_Image_CameraInformation_getRangeMin(cameraInformation);
        ErrorException.CheckExceptionStatus();
        return rangeMin;
    }

    internal ThermalValue RangeMax()
    {
        var rangeMax =
            ImageCameraInformationImport.ACS_Image_CameraInformation_getRangeMax(cameraInformation);
        ErrorException.CheckExceptionStatus();
        return rangeMax;
    }

    /// <summary>
    /// Unlike the other numeric getters, the field of view comes back as an unsigned 16-bit value.
    /// </summary>
    internal ushort HorizontalFoV()
    {
        var horizontalFoV =
            ImageCameraInformationImport.ACS_Image_CameraInformation_getHorizontalFoV(cameraInformation);
        ErrorException.CheckExceptionStatus();
        return horizontalFoV;
    }

    internal float FocalLength()
    {
        var focalLength =
            ImageCameraInformationImport.ACS_Image_CameraInformation_getFocalLength(cameraInformation);
        ErrorException.CheckExceptionStatus();
        return focalLength;
    }
}
