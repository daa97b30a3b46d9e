/*
 * Wraps a native thermal image. One constructor allocates a new native image and the other adopts
 * an existing handle; the static OpenFromFile and OpenFromMemory allocate first and then load data
 * into the image. Instance methods read size, units, pixel values and camera data, and return
 * wrappers for sub-objects such as the scale, signal buffer, voice annotation and fusion. They
 * also get or set per-mode colour-distribution settings. Each native call is followed by
 * ErrorException.CheckExceptionStatus before any result is returned, and disposal frees the native
 * image.
 */
using System.Runtime.InteropServices;
using FenleRel.Exceptions;
using FenleRel.Image;
using FenleRel.Internal.ACSWrappers.Tools;
using FenleRel.Internal.DllImport.Image;
using FenleRel.Internal.Utils;

namespace FenleRel.Internal.ACSWrappers.Image;

/// <summary>
/// Plain value holder for a value, a temperature unit and a state, with setters limited to this
/// assembly.
/// </summary>
internal struct ThermalDelta
{
    public double Value { get; internal set; }

    public TemperatureUnit Unit { get; internal set; }

    public ThermalValueState State { get; internal set; }
}

internal class ThermalImageACS : DisposableObject
{
    /// <summary>
    /// Handle used by every native call; it is set once in a constructor and freed on disposal.
    /// </summary>
    internal readonly nint NativeReference;

    /// <summary>
    /// Allocates a fresh native image, and the status check runs straight after the allocation.
    /// </summary>
    internal ThermalImageACS()
    {
        NativeReference = ThermalImageImport.ACS_ThermalImage_alloc();
        ErrorException.CheckExceptionStatus();
    }


    /// <summary>
    /// Adopts the handle without allocating. Disposing this wrapper still calls
    /// ACS_ThermalImage_free on it, and that includes frames from
    /// ThermalSequencePlayerACS.GetCurrentFrame.
    /// </summary>
    internal ThermalImageACS(nint reference)
    {
        NativeReference = reference;
    }

    /// <summary>
    /// Works without NativeReference. The path goes through CStringMarshaler.ToUtf8CString, whereas
    /// OpenFromFile uses PathConverter.ToNativePath.
    /// </summary>
    internal bool IsFromFile(string path)
    {
        var isThermalImage = ThermalImageImport.ACS_ThermalImage_isThermalImageFromFile(CStringMarshaler.ToUtf8CString(path));
        ErrorException.CheckExceptionStatus();
        return isThermalImage;
    }

    /// <summary>
    /// Passes the string as a UTF-8 C string together with the given size cast to nuint;
    /// NativeReference is not used.
    /// </summary>
    internal bool IsFromMemory(string path, int size)
    {
        var isThermalImage = ThermalImageImport.ACS_ThermalImage_isThermalImageFromMemory(CStringMarshaler.ToUtf8CString(path),
            (nuint)size);
        ErrorException.CheckExceptionStatus();
        return isThermalImage;
    }

    /// <summary>
    /// The empty native image is allocated before the open call fills it, so the returned wrapper
    /// owns that allocation.
    /// </summary>
    internal static ThermalImageACS OpenFromFile(string path)
    {
        var newThermalImage = new ThermalImageACS();

        ThermalImageImport.ACS_ThermalImage_openFromFile(newThermalImage.NativeReference,
            PathConverter.ToNativePath(path));
        ErrorException.CheckExceptionStatus();
        return newThermalImage;
    }

    internal static ThermalImageACS OpenFromMemory(byte[] data)
    {
        var newThermalImage = new ThermalImageACS();

        // The whole array goes to native code with its length as the size; an empty array passes a
        // size of 0.
        ThermalImageImport.ACS_ThermalImage_openFromMemory(newThermalImage.NativeReference, data, (nuint)data.Length);

        ErrorException.CheckExceptionStatus();

        return newThermalImage;
    }

    internal string GetFilePath()
    {
        var filePath =
            CStringMarshaler.ToString(ThermalImageImport.ACS_ThermalImage_getFilePath(NativeReference));
        ErrorException.CheckExceptionStatus();
        return filePath;
    }

    internal DistanceUnit GetDistanceUnit()
    {
        var unit = ThermalImageImport.ACS_ThermalImage_getDistanceUnit(NativeReference);
        ErrorException.CheckExceptionStatus();
        return unit;
    }

    internal TemperatureUnit GetTemperatureUnit()
    {
        var unit = ThermalImageImport.ACS_ThermalImage_getTemperatureUnit(NativeReference);
        ErrorException.CheckExceptionStatus();
        return unit;
    }

    internal void SetTemperatureUnit(TemperatureUnit unit)
    {
        ThermalImageImport.ACS_ThermalImage_setTemperatureUnit(NativeReference, unit);
        ErrorException.CheckExceptionStatus();
    }

    /// <summary>
    /// Coordinates are passed through unchanged, with no bounds check against GetWidth or GetHeight
    /// here.
    /// </summary>
    internal ThermalValue GetValueAt(int x, int y)
    {
        var value = ThermalImageImport.ACS_ThermalImage_getValueAt(NativeReference, x, y);
        ErrorException.CheckExceptionStatus();
        return value;
    }

    internal int GetWidth()
    {
        var width =
            ThermalImageImport.ACS_ThermalImage_getWidth(NativeReference);
        ErrorException.CheckExceptionStatus();
        return width;
    }

    internal int GetHeight()
    {
        var height = ThermalImageImport.ACS_ThermalImage_getHeight(NativeReference);
        ErrorException.CheckExceptionStatus();
        return height;
    }

    /// <summary>
    /// Fills a managed array with one double per pixel of the area. For example, a 4-wide, 3-high
    /// area gives 12 values and a size argument of 96 bytes.
    /// </summary>
    internal double[] GetValues(Rectangle area)
    {
        // height * width is int arithmetic, and so is the byte count. Both overflow for very
        // large areas.
        var count = area.height * area.width;
        var managedArray = new double[count];
        // Pinned so the garbage collector cannot move the array while native code writes through
        // its address.
        var handle = GCHandle.Alloc(managedArray, GCHandleType.Pinned);
        try
        {
            ThermalImageImport.ACS_ThermalImage_getValues(NativeReference, handle.AddrOfPinnedObject(),
                (nuint)(count * sizeof(double)), area);
        }
        finally
        {
            // The handle is freed even if the native call throws, and the status check comes only
            // after the array has been unpinned.
            handle.Free();
        }

        ErrorException.CheckExceptionStatus();
        return managedArray;
    }

    /// <summary>
    /// Wraps the native signal-data handle in a new ImageBufferACS on every call.
    /// </summary>
    internal ImageBufferACS GetSignalData()
    {
        var newImageBuffer = new ImageBufferACS(ThermalImageImport.ACS_ThermalImage_getSignalData(NativeReference));
        ErrorException.CheckExceptionStatus();
        return newImageBuffer;
    }

    internal ScaleACS GetScale()
    {
        var newScale = new ScaleACS(ThermalImageImport.ACS_ThermalImage_getScale(NativeReference));
        ErrorException.CheckExceptionStatus();
        return newScale;
    }

    /// <summary>
    /// Disposing the returned wrapper calls ACS_Image_CameraInformation_free on the handle it
    /// wraps.
    /// </summary>
    internal ImageCameraInformationACS GetCameraInformation()
    {
        var info =
            new ImageCameraInformationACS(
                ThermalImageImport.ACS_ThermalImage_getCameraInformation(NativeReference));
        ErrorException.CheckExceptionStatus();
        return info;
    }

    internal ColorDistributionMode GetColorDistributionMode()
    {
        var mode = ThermalImageImport.ACS_ThermalImage_getColorDistributionMode(NativeReference);
        ErrorException.CheckExceptionStatus();
        return mode;
    }

    internal VoiceAnnotationACS GetVoiceAnnotation()
    {
        var voice = new VoiceAnnotationACS(ThermalImageImport.ACS_ThermalImage_getVoiceAnnotation(NativeReference));
        ErrorException.CheckExceptionStatus();
        return voice;
    }


    /// <summary>
    /// The linear temperature, histogram equalization and linear signal modes have getters and
    /// parameterless setters only, and those setters pass no settings object.
    /// </summary>
    internal TemperatureLinearSettings GetTemperatureLinearSettings()
    {
        var settings = ThermalImageImport.ACS_ThermalImage_getTemperatureLinearSettings(NativeReference);
        ErrorException.CheckExceptionStatus();
        return settings;
    }

    internal void SetTemperatureLinearSettings()
    {
        ThermalImageImport.ACS_ThermalImage_setTemperatureLinearSettings(NativeReference);
        ErrorException.CheckExceptionStatus();
    }

    internal HistogramEqualizationSettings GetHistogramEqualizationSettings()
    {
        var equalization = ThermalImageImport.ACS_ThermalImage_getHistogramEqualizationSettings(NativeReference);
        ErrorException.CheckExceptionStatus();
        return equalization;
    }

    internal void SetHistogramEqualizationSettings()
    {
        ThermalImageImport.ACS_ThermalImage_setHistogramEqualizationSettings(NativeReference);
        ErrorException.CheckExceptionStatus();
    }

    internal SignalLinearSettings GetSignalLinearSettings()
    {
        var settings = ThermalImageImport.ACS_ThermalImage_getSignalLinearSettings(NativeReference);
        ErrorException.CheckExceptionStatus();
        return settings;
    }

    internal void SetSignalLinearSettings()
    {
        ThermalImageImport.ACS_ThermalImage_setSignalLinearSettings(NativeReference);
        ErrorException.CheckExceptionStatus();
    }

    internal PlateauHistogramEqSettings GetPlateauHistogramEqSettings()
    {
        var settings = ThermalImageImport.ACS_ThermalImage_getPlateauHistogramEqSettings(NativeReference);
        ErrorException.CheckExceptionStatus();
        return settings;
    }

    /// <summary>
    /// Passes the settings struct by reference for the length of the native call.
    /// </summary>
    internal void SetPlateauHistogramEqSettings(PlateauHistogramEqSettings settings)
    {
        ThermalImageImport.ACS_ThermalImage_setPlateauHistogramEqSettings(NativeReference, ref settings);
        ErrorException.CheckExceptionStatus();
    }

    /// <summary>
    /// The parameterless overload calls the Default entry point with nint.Zero as its second
    /// argument. The DDE, entropy, ADE and FSX overloads below follow the same pattern.
    /// </summary>
    internal void SetPlateauHistogramEqSettings()
    {
        ThermalImageImport.ACS_ThermalImage_setPlateauHistogramEqSettingsDefault(NativeReference, nint.Zero);

        ErrorException.CheckExceptionStatus();
    }

    internal DdeSettings GetDdeSettings()
    {
        var settings = ThermalImageImport.ACS_ThermalImage_getDdeSettings(NativeReference);

        ErrorException.CheckExceptionStatus();
        return settings;
    }


    internal void SetDdeSettings(DdeSettings settings)
    {
        ThermalImageImport.ACS_ThermalImage_setDdeSettings(NativeReference, ref settings);
        ErrorException.CheckExceptionStatus();
    }

    internal void SetDdeSettings()
    {
        ThermalImageImport.ACS_ThermalImage_setDdeSettingsDefault(NativeReference, nint.Zero);

        ErrorException.CheckExceptionStatus();
    }

    internal EntropySettings GetEntropySettings()
    {
        var settings = ThermalImageImport.ACS_ThermalImage_getEntropySettings(NativeReference);
        ErrorException.CheckExceptionStatus();

        return settings;
    }

    internal void SetEntropySettings(EntropySettings settings)
    {
        ThermalImageImport.ACS_ThermalImage_setEntropySettings(NativeReference, ref settings);
        ErrorException.CheckExceptionStatus();
    }

    internal void SetEntropySettings()
    {
        ThermalImageImport.ACS_ThermalImage_setEntropySettingsDefault(NativeReference, nint.Zero);

        ErrorException.CheckExceptionStatus();
    }

    internal AdeSettings GetAdeSettings()
    {
        var settings = ThermalImageImport.ACS_ThermalImage_getAdeSettings(NativeReference);

        ErrorException.CheckExceptionStatus();
        return settings;
    }

    internal void SetAdeSettings(AdeSettings settings)
    {
        ThermalImageImport.ACS_ThermalImage_setAdeSettings(NativeReference, ref settings);
        ErrorException.CheckExceptionStatus();
    }

    internal void SetAdeSettings()
    {
        ThermalImageImport.ACS_ThermalImage_setAdeSettingsDefault(NativeReference, nint.Zero);

        ErrorException.CheckExceptionStatus();
    }

    internal FsxSettings GetFsxSettings()
    {
        var settings = ThermalImageImport.ACS_ThermalImage_getFsxSettings(NativeReference);
        ErrorException.CheckExceptionStatus();

        return settings;
    }


    internal void SetFsxSettings(FsxSettings settings)
    {
        ThermalImageImport.ACS_ThermalImage_setFsxSettings(NativeReference, ref settings);
        ErrorException.CheckExceptionStatus();
    }

    internal void SetFsxSettings()
    {
        ThermalImageImport.ACS_ThermalImage_setFsxSettingsDefault(NativeReference, nint.Zero);

        ErrorException.CheckExceptionStatus();
    }


    /// <summary>
    /// Wraps the native fusion handle in a new FusionACS on each call.
    /// </summary>
    internal FusionACS GetFusion()
    {
        var fusion = new FusionACS(ThermalImageImport.ACS_ThermalImage_getFusion(NativeReference));

        ErrorException.CheckExceptionStatus();
        return fusion;
    }


    /// <summary>
    /// Frees the native image and then runs the status check, so a failure reported by the free is
    /// checked during disposal.
    /// </summary>
    protected override void DisposeUnmanagedResources()
    {
        ThermalImageImport.ACS_ThermalImage_free(NativeReference);

        ErrorException.CheckExceptionStatus();
    }
}
