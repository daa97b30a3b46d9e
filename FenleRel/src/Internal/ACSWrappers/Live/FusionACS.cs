/*
 * Wraps the fusion settings of a device's remote control: active channel, picture-in-picture
 * window, MSX support, always-on fusion, display mode, span level, temperature range and its
 * selection, and distance. Most settings follow one pattern. A private helper asks native code for
 * a property handle and checks status, then PropertyACS reads or writes that handle, either
 * blocking or through callbacks. Handles are fetched on every call and never cached. MSX support
 * and always-on fusion have getters only. Valid modes and the temperature-range list are read as
 * whole lists and converted element by element.
 */
using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Live;
using FenleRel.Internal.DllImport.Tools;

namespace FenleRel.Internal.ACSWrappers.Live;

internal class FusionACS
{
    /// <summary>
    /// Borrowed remote-control handle. Nothing here releases it, so it must outlive this wrapper.
    /// </summary>
    readonly nint nativeRemote;

    public FusionACS(nint remoteControl)
    {
        nativeRemote = remoteControl;
    }

    internal ChannelType GetActiveChannel()
    {
        // The native int is cast straight to ChannelType. C# does not check enum casts, so an
        // unknown value yields an unnamed ChannelType rather than an error.
        return (ChannelType)PropertyACS.GetIntSync(ActiveChannelProperty());
    }

    internal void GetActiveChannel(Action<ChannelType> onReceived, Action<Exception> onError)
    {
        // The lambda is the conversion applied to the int before onReceived runs, mirroring the
        // cast in the blocking form.
        PropertyACS.GetIntAsync(ActiveChannelProperty(), onReceived, onError, (int value) => (ChannelType)value);
    }

    internal void SetActiveChannel(ChannelType newChannel)
    {
        // The enum is sent as its underlying int.
        PropertyACS.SetIntSync(ActiveChannelProperty(), (int)newChannel);
    }

    internal void SetActiveChannel(ChannelType newChannel, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetIntAsync(ActiveChannelProperty(), (int)newChannel, onCompletion, onError);
    }

    // PipWindow
    internal Rectangle GetPipWindow()
    {
        return PropertyACS.GetRectangleSync(PipWindowProperty());
    }

    internal void GetPipWindow(Action<Rectangle> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetRectangleAsync(PipWindowProperty(), onReceived, onError);
    }

    internal void SetPipWindow(Rectangle newValue)
    {
        PropertyACS.SetRectangleSync(PipWindowProperty(), newValue);
    }

    /// <summary>
    /// Completion and errors are delivered to the two callbacks instead of being returned.
    /// </summary>
    internal void SetPipWindow(Rectangle newValue, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetRectangleAsync(PipWindowProperty(), newValue, onCompletion, onError);
    }

    // MsxSupported
    internal bool GetMsxSupported()
    {
        // Read-only: the class offers no setter for MSX support.
        return PropertyACS.GetBoolSync(MsxSupportedProperty());
    }

    internal void GetMsxSupported(Action<bool> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetBoolAsync(MsxSupportedProperty(), onReceived, onError);
    }

    // FusionAlwaysOn
    internal bool GetFusionAlwaysOn()
    {
        // Like MSX support, always-on fusion has no setter in this class.
        return PropertyACS.GetBoolSync(FusionAlwaysOnProperty());
    }

    internal void GetFusionAlwaysOn(Action<bool> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetBoolAsync(FusionAlwaysOnProperty(), onReceived, onError);
    }

    // ValidModes
    internal List<DisplayMode> GetValidModes()
    {
        // Valid modes come from a list handle returned directly by native code, not from a
        // property handle read through PropertyACS.
        var validModes = FusionImport.ACS_Remote_Fusion_validModes(nativeRemote);
        // GetList reads the count with ACS_ListDisplayMode_size and each element with
        // ACS_ListDisplayMode_item, casting each int to DisplayMode.
        var modes = PropertyACS.GetList(validModes, FusionImport.ACS_ListDisplayMode_size, FusionImport.ACS_ListDisplayMode_item, (int t) => (DisplayMode)t);
        ErrorException.CheckExceptionStatus();

        return modes;
    }

    // DisplayMode
    internal DisplayMode GetDisplayMode()
    {
        // As with the active channel, an out-of-range int is not rejected by the cast.
        return (DisplayMode)PropertyACS.GetIntSync(DisplayModeProperty());
    }

    internal void GetDisplayMode(Action<DisplayMode> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetIntAsync(DisplayModeProperty(), onReceived, onError, value => (DisplayMode)value);
    }

    internal void SetDisplayMode(DisplayMode newValue)
    {
        PropertyACS.SetIntSync(DisplayModeProperty(), (int)newValue);
    }

    internal void SetDisplayMode(DisplayMode newValue, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetIntAsync(DisplayModeProperty(), (int)newValue, onCompletion, onError);
    }

    // FusionSpanLevel
    internal FusionSpanLevel GetFusionSpanLevel()
    {
        return (FusionSpanLevel)PropertyACS.GetIntSync(FusionSpanLevelProperty());
    }

    internal void GetFusionSpanLevel(Action<FusionSpanLevel> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetIntAsync(FusionSpanLevelProperty(), onReceived, onError, value => (FusionSpanLevel)value);
    }

    internal void SetFusionSpanLevel(FusionSpanLevel newValue)
    {
        // Sent as the enum's underlying int, like the other enum setters.
        PropertyACS.SetIntSync(FusionSpanLevelProperty(), (int)newValue);
    }

    internal void SetFusionSpanLevel(FusionSpanLevel newValue, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetIntAsync(FusionSpanLevelProperty(), (int)newValue, onCompletion, onError);
    }

    // TemperatureRange
    internal TemperatureRange GetTemperatureRange()
    {
        // Read and written as a whole TemperatureRange value through dedicated PropertyACS helpers
        // rather than the int path.
        return PropertyACS.GetTemperatureRangeSync(TemperatureRangeProperty());
    }

    internal void GetTemperatureRange(Action<TemperatureRange> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetTemperatureRangeAsync(TemperatureRangeProperty(), onReceived, onError);
    }

    internal void SetTemperatureRange(TemperatureRange newValue)
    {
        PropertyACS.SetTemperatureRangeSync(TemperatureRangeProperty(), newValue);
    }

    internal void SetTemperatureRange(TemperatureRange newValue, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetTemperatureRangeAsync(TemperatureRangeProperty(), newValue, onCompletion, onError);
    }

    // Distance
    internal double GetDistance()
    {
        // Distance is a double carried without conversion in either direction.
        return PropertyACS.GetDoubleSync(DistanceProperty());
    }

    internal void GetDistance(Action<double> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetDoubleAsync(DistanceProperty(), onReceived, onError);
    }

    internal void SetDistance(double newValue)
    {
        PropertyACS.SetDoubleSync(DistanceProperty(), newValue);
    }

    internal void SetDistance(double newValue, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetDoubleAsync(DistanceProperty(), newValue, onCompletion, onError);
    }

    // GetTemperatureRanges
    internal List<TemperatureRange> GetTemperatureRanges()
    {
        // Here the list is a property: its handle from TemperatureRangeListProperty is read with a
        // blocking getSync. GetList then converts the resulting native list with no element
        // mapping, unlike GetValidModes.
        var temperatureRanges = PropertyImport.ACS_Property_ListTemperatureRange_getSync(TemperatureRangeListProperty());
        var ranges = PropertyACS.GetList(temperatureRanges, FusionImport.ACS_ListTemperatureRange_size, FusionImport.ACS_ListTemperatureRange_item);
        ErrorException.CheckExceptionStatus();

        return ranges;
    }

    /// <summary>
    /// The selected index is a plain int, read and written without conversion in the blocking
    /// forms.
    /// </summary>
    internal int GetTemperatureRangeSelectedIndex()
    {
        return PropertyACS.GetIntSync(TemperatureRangeSelectedIndexProperty());
    }

    internal void GetTemperatureRangeSelectedIndex(Action<int> onReceived, Action<Exception> onError)
    {
        PropertyACS.GetIntAsync(TemperatureRangeSelectedIndexProperty(), onReceived, onError, PropertyACS.IdentityAdapter<int>);
    }

    internal void SetTemperatureRangeSelectedIndex(int newValue)
    {
        PropertyACS.SetIntSync(TemperatureRangeSelectedIndexProperty(), newValue);
    }

    internal void SetTemperatureRangeSelectedIndex(int newValue, Action onCompletion, Action<Exception> onError)
    {
        PropertyACS.SetIntAsync(TemperatureRangeSelectedIndexProperty(), newValue, onCompletion, onError);
    }

    /// <summary>
    /// Each helper below follows the same steps: ask native code for the property handle through
    /// the remote handle, check status, and return the handle for PropertyACS to read or write.
    /// </summary>
    nint ActiveChannelProperty()
    {
        nint nativeProperty = FusionImport.ACS_Remote_Fusion_activeChannel(nativeRemote);
        ErrorException.CheckExceptionStatus();

        return nativeProperty;
    }

    nint PipWindowProperty()
    {
        nint nativeProperty = FusionImport.ACS_Remote_Fusion_pipWindow(nativeRemote);
        ErrorException.CheckExceptionStatus();

        return nativeProperty;
    }

    nint MsxSupportedProperty()
    {
        nint nativeProperty = FusionImport.ACS_Remote_Fusion_msxSupported(nativeRemote);
        ErrorException.CheckExceptionStatus();

        return nativeProperty;
    }

    nint FusionAlwaysOnProperty()
    {
        nint nativeProperty = FusionImport.ACS_Remote_Fusion_fusionAlwaysOn(nativeRemote);
        ErrorException.CheckExceptionStatus();

        return nativeProperty;
    }

    nint DisplayModeProperty()
    {
        nint nativeProperty = FusionImport.ACS_Remote_Fusion_displayMode(nativeRemote);
        ErrorException.CheckExceptionStatus();

        return nativeProperty;
    }

    nint FusionSpanLevelProperty()
    {
        nint nativeProperty = FusionImport.ACS_Remote_Fusion_fusionSpanLevel(nativeRemote);
        ErrorException.CheckExceptionStatus();

        return nativeProperty;
    }

    nint DistanceProperty()
    {
        nint nativeProperty = FusionImport.ACS_Remote_Fusion_distance(nativeRemote);
        ErrorException.CheckExceptionStatus();

        return nativeProperty;
    }

    nint TemperatureRangeProperty()
    {
        nint nativeProperty = FusionImport.ACS_Remote_Fusion_fusionTemperatureRange(nativeRemote);
        ErrorException.CheckExceptionStatus();

        return nativeProperty;
    }

    /// <summary>
    /// These two helpers use the ACS_Remote_TemperatureRange_ imports rather than the Fusion ones,
    /// but still pass the same remote handle.
    /// </summary>
    nint TemperatureRangeSelectedIndexProperty()
    {
        nint nativeProperty = FusionImport.ACS_Remote_TemperatureRange_selectedIndex(nativeRemote);
        ErrorException.CheckExceptionStatus();

        return nativeProperty;
    }

    nint TemperatureRangeListProperty()
    {
        nint nativeProperty = FusionImport.ACS_Remote_TemperatureRange_ranges(nativeRemote);
        ErrorException.CheckExceptionStatus();

        return nativeProperty;
    }
}
