/*
 * Managed face of one thermal image held in a ThermalImageACS. The image is opened from a file or
 * a byte array through the static factories, or handed out by ThermalSequencePlayer. Every member
 * forwards to that wrapper. Results that are themselves wrappers come back inside new managed
 * objects on each call, such as ImageBuffer, Scale, CameraInformation, VoiceAnnotation and
 * ImageColorizer, so two calls give two distinct objects.
 */
using FenleRel.AI;
using FenleRel.Interfaces.Image;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Image;

namespace FenleRel.Image;

public class ThermalImage : IThermalImage
{
    /// <summary>
    /// Internal so that ThermalSequenceRecorder.AddImage and ImageColorizerACS.FromImage receive
    /// the wrapper itself.
    /// </summary>
    internal readonly ThermalImageACS ThermalImageACS;

    internal ThermalImage(ThermalImageACS thermalImage)
    {
        ThermalImageACS = thermalImage;
    }

    public bool IsThermalImageFromFile(string path)
    {
        return ThermalImageACS.IsFromFile(path);
    }

    public bool IsThermalImageFromMemory(string path, int size)
    {
        return ThermalImageACS.IsFromMemory(path, size);
    }

    /// <summary>
    /// Static factory that opens the file through the wrapper and wraps the result;
    /// IThermalImage.OpenFromFile does exactly the same.
    /// </summary>
    public static ThermalImage OpenFromFile(string path)
    {
        return new ThermalImage(ThermalImageACS.OpenFromFile(path));
    }

    /// <summary>
    /// Same as OpenFromFile, but the image is read from the given bytes.
    /// </summary>
    public static ThermalImage OpenFromMemory(byte[] data)
    {
        return new ThermalImage(ThermalImageACS.OpenFromMemory(data));
    }

    /// <summary>
    /// Builds the ImageColorizerACS from this image's own wrapper, so colorizing acts on this same
    /// image.
    /// </summary>
    public IImageColorizer GetImageColorizer()
    {
        return new ImageColorizer(ImageColorizerACS.FromImage(ThermalImageACS));
    }

    public string GetFileName()
    {
        return ThermalImageACS.GetFilePath();
    }

    public DistanceUnit GetDistanceUnit()
    {
        return ThermalImageACS.GetDistanceUnit();
    }

    public TemperatureUnit GetTemperatureUnit()
    {
        return ThermalImageACS.GetTemperatureUnit();
    }

    public void SetTemperatureUnit(TemperatureUnit unit)
    {
        ThermalImageACS.SetTemperatureUnit(unit);
    }

    /// <summary>
    /// x and y reach the wrapper unchecked; this class does no bounds test against GetWidth or
    /// GetHeight.
    /// </summary>
    public ThermalValue GetValueAt(int x, int y)
    {
        return ThermalImageACS.GetValueAt(x, y);
    }

    public int GetWidth()
    {
        return ThermalImageACS.GetWidth();
    }

    public int GetHeight()
    {
        return ThermalImageACS.GetHeight();
    }

    /// <summary>
    /// The area passes unchanged to the wrapper, which builds the returned array.
    /// </summary>
    public double[] GetValues(Rectangle area)
    {
        return ThermalImageACS.GetValues(area);
    }

    public ImageBuffer GetSignalData()
    {
        return new ImageBuffer(ThermalImageACS.GetSignalData());
    }

    public IScale GetScale()
    {
        return new Scale(ThermalImageACS.GetScale());
    }

    public CameraInformation GetCameraInformation()
    {
        return new CameraInformation(ThermalImageACS.GetCameraInformation());
    }

    public ColorDistributionMode GetColorDistributionMode()
    {
        return ThermalImageACS.GetColorDistributionMode();
    }

    /// <summary>
    /// A new VoiceAnnotation wrapper is made on each call.
    /// </summary>
    public VoiceAnnotation GetVoiceAnnotation()
    {
        return new VoiceAnnotation(ThermalImageACS.GetVoiceAnnotation());
    }

    public TemperatureLinearSettings GetTemperatureLinearSettings()
    {
        return ThermalImageACS.GetTemperatureLinearSettings();
    }

    /// <summary>
    /// Each mode's settings come as a Get and Set pair. A parameterless Set passes no values, so
    /// whatever it applies is chosen inside the wrapper.
    /// </summary>
    public void SetTemperatureLinearSettings()
    {
        ThermalImageACS.SetTemperatureLinearSettings();
    }

    public HistogramEqualizationSettings GetHistogramEqualizationSettings()
    {
        return ThermalImageACS.GetHistogramEqualizationSettings();
    }

    public void SetHistogramEqualizationSettings()
    {
        ThermalImageACS.SetHistogramEqualizationSettings();
    }

    public SignalLinearSettings GetSignalLinearSettings()
    {
        return ThermalImageACS.GetSignalLinearSettings();
    }

    public void SetSignalLinearSettings()
    {
        ThermalImageACS.SetSignalLinearSettings();
    }

    public PlateauHistogramEqSettings GetPlateauHistogramEqSettings()
    {
        return ThermalImageACS.GetPlateauHistogramEqSettings();
    }

    public void SetPlateauHistogramEqSettings()
    {
        ThermalImageACS.SetPlateauHistogramEqSettings();
    }

    /// <summary>
    /// This overload passes the caller's struct as is; the parameterless one above hands over
    /// nothing.
    /// </summary>
    public void SetPlateauHistogramEqSettings(PlateauHistogramEqSettings settings)
    {
        ThermalImageACS.SetPlateauHistogramEqSettings(settings);
    }

    public DdeSettings GetDdeSettings()
    {
        return ThermalImageACS.GetDdeSettings();
    }

    public void SetDdeSettings()
    {
        ThermalImageACS.SetDdeSettings();
    }

    /// <summary>
    /// Passes the caller's DdeSettings unchanged, including its nested plateau settings.
    /// </summary>
    public void SetDdeSettings(DdeSettings settings)
    {
        ThermalImageACS.SetDdeSettings(settings);
    }

    public EntropySettings GetEntropySettings()
    {
        return ThermalImageACS.GetEntropySettings();
    }

    public void SetEntropySettings()
    {
        ThermalImageACS.SetEntropySettings();
    }

    public void SetEntropySettings(EntropySettings settings)
    {
        ThermalImageACS.SetEntropySettings(settings);
    }

    public AdeSettings GetAdeSettings()
    {
        return ThermalImageACS.GetAdeSettings();
    }

    public void SetAdeSettings()
    {
        ThermalImageACS.SetAdeSettings();
    }

    /// <summary>
    /// Passes all twelve fields of the caller's AdeSettings unchanged; no range checks are made
    /// here.
    /// </summary>
    public void SetAdeSettings(AdeSettings settings)
    {
        ThermalImageACS.SetAdeSettings(settings);
    }

    public FsxSettings GetFsxSettings()
    {
        return ThermalImageACS.GetFsxSettings();
    }

    public void SetFsxSettings()
    {
        ThermalImageACS.SetFsxSettings();
    }

    public void SetFsxSettings(FsxSettings settings)
    {
        ThermalImageACS.SetFsxSettings(settings);
    }
}
