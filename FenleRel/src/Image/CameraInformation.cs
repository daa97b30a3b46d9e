using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Image;

namespace FenleRel.Image;

/// <summary>
/// Read-only view of camera metadata stored with an image; every property calls native code on each
/// access, so cache values read in loops.
/// </summary>
public class CameraInformation
{
    readonly ImageCameraInformationACS cameraInformationACS;

    internal CameraInformation(ImageCameraInformationACS cameraInformation)
    {
        cameraInformationACS = cameraInformation;
    }

    /// <summary>
    /// Returns the camera model name
    /// </summary>
    public string ModelName => cameraInformationACS.ModelName();

    /// <summary>
    /// Returns the filter of the camera
    /// </summary>
    public string Filter => cameraInformationACS.Filter();

    /// <summary>
    /// Returns the lens of the camera
    /// </summary>
    public string Lens => cameraInformationACS.Lens();

    /// <summary>
    /// Returns the serial number of the camera
    /// </summary>
    public string SerialNumber => cameraInformationACS.SerialNumber();

    /// <summary>
    /// Returns the application version of the camera this information was recorded with
    /// </summary>
    public string ProgramVersion => cameraInformationACS.ProgramVersion();

    /// <summary>
    /// Returns the article number of the camera
    /// </summary>
    public string ArticleNumber => cameraInformationACS.ArticleNumber();

    /// <summary>
    /// Returns the calibration title of the camera this information was recorded with
    /// </summary>
    public string CalibrationTitle => cameraInformationACS.CalibrationTitle();

    /// <summary>
    /// Returns the serial number of the lens
    /// </summary>
    public string LensSerialNumber => cameraInformationACS.LensSerialNumber();

    /// <summary>
    /// Returns the version of the calibration file
    /// </summary>
    public string ArcFileVersion => cameraInformationACS.ArcFileVersion();

    /// <summary>
    /// Returns the datetime of the calibration file
    /// </summary>
    public string ArcDateTime => cameraInformationACS.ArcDateTime();

    /// <summary>
    /// Returns the signature of the calibration file
    /// </summary>
    public string ArcSignature => cameraInformationACS.ArcSignature();

    /// <summary>
    /// Returns the  countryCode
    /// </summary>
    public string CountryCode => cameraInformationACS.CountryCode();

    /// <summary>
    /// Returns the  rangeMin
    /// </summary>
    public ThermalValue RangeMin => cameraInformationACS.RangeMin();

    /// <summary>
    /// Returns the  rangeMax
    /// </summary>
    public ThermalValue RangeMax => cameraInformationACS.RangeMax();

    /// <summary>
    /// Returns the horizontal field of view
    /// </summary>
    public ushort HorizontalFoV => cameraInformationACS.HorizontalFoV();

    /// <summary>
    /// Returns the focal length of the lens
    /// </summary>
    public float FocalLength => cameraInformationACS.FocalLength();
}
