/*
 * Contract for thermal image access: units, pixel values, scale, camera data, and a Get and Set
 * pair for each color distribution mode. It also carries static OpenFromFile and OpenFromMemory
 * helpers that build the concrete ThermalImage, so callers can open images through the interface
 * name. GetSignalData and GetVoiceAnnotation exist only on ThermalImage, so code holding this
 * interface cannot reach them.
 */
using FenleRel.Image;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Image;
using FenleRel.Live;
using Scale = FenleRel.Image.Scale;
using CameraInformation = FenleRel.Image.CameraInformation;
using AiModel = FenleRel.AI.AiModel;

namespace FenleRel.Interfaces.Image;

public interface IThermalImage
{
    bool IsThermalImageFromFile(string path);
    bool IsThermalImageFromMemory(string path, int size);
    IImageColorizer GetImageColorizer();
    string GetFileName();
    DistanceUnit GetDistanceUnit();
    TemperatureUnit GetTemperatureUnit();
    void SetTemperatureUnit(TemperatureUnit unit);
    ThermalValue GetValueAt(int x, int y);
    int GetWidth();
    int GetHeight();
    double[] GetValues(Rectangle area);
    IScale GetScale();
    CameraInformation GetCameraInformation();
    ColorDistributionMode GetColorDistributionMode();

    /// <summary>
    /// TemperatureLinear, HistogramEqualization and SignalLinear have only the parameterless
    /// setter; the other modes also take a settings struct.
    /// </summary>
    TemperatureLinearSettings GetTemperatureLinearSettings();
    void SetTemperatureLinearSettings();

    HistogramEqualizationSettings GetHistogramEqualizationSettings();
    void SetHistogramEqualizationSettings();

    SignalLinearSettings GetSignalLinearSettings();
    void SetSignalLinearSettings();

    PlateauHistogramEqSettings GetPlateauHistogramEqSettings();
    /// <summary>
    /// The parameterless form sends no values, and the overload after it sends the caller's struct.
    /// </summary>
    void SetPlateauHistogramEqSettings();
    void SetPlateauHistogramEqSettings(PlateauHistogramEqSettings settings);

    DdeSettings GetDdeSettings();
    void SetDdeSettings();
    void SetDdeSettings(DdeSettings settings);

    EntropySettings GetEntropySettings();
    void SetEntropySettings();
    void SetEntropySettings(EntropySettings settings);

    AdeSettings GetAdeSettings();
    void SetAdeSettings();
    void SetAdeSettings(AdeSettings settings);

    FsxSettings GetFsxSettings();
    void SetFsxSettings();
    void SetFsxSettings(FsxSettings settings);
    
    /// <summary>
    /// A static interface member called as IThermalImage.OpenFromFile; it returns the concrete
    /// class, the same as ThermalImage.OpenFromFile.
    /// </summary>
    public static ThermalImage OpenFromFile(string fileName)
    {
        return new ThermalImage(ThermalImageACS.OpenFromFile(fileName));
    }

    /// <summary>
    /// Same as OpenFromFile, but the image is read from the given bytes.
    /// </summary>
    public static ThermalImage OpenFromMemory(byte[] data)
    {
        return new ThermalImage(ThermalImageACS.OpenFromMemory(data));
    }
}
