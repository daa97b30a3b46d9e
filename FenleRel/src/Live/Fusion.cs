/*
 * Exposes a device's fusion settings (active channel, display mode, span level, picture-in-picture
 * window, temperature ranges and distance) by forwarding each call to one FusionACS taken from the
 * RemoteControlACS at construction. Nothing is cached here, so every getter reads through the
 * wrapper and every setter writes straight to it. Most properties come as a blocking method plus
 * an Async variant that hands the same wrapper method to TaskWrapper.CreateTask; the two forms
 * share the wrapper and differ only in how the caller waits. Several members are internal and so
 * are reachable only from inside the assembly.
 */
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Live;
using FenleRel.Internal.Utils;

namespace FenleRel.Live;

public class Fusion
{
    /// <summary>
    /// Shared by every member; it is read from remoteACS.Fusion once, so all later calls go to the
    /// wrapper instance that RemoteControlACS held at construction time.
    /// </summary>
    private readonly FusionACS fusionACS;

    internal Fusion(RemoteControlACS remoteACS)
    {
        fusionACS = remoteACS.Fusion;
    }

    public ChannelType GetActiveChannel()
    {
        return fusionACS.GetActiveChannel();
    }

    public Task<ChannelType> GetActiveChannelAsync()
    {
        // The getter is passed as a method group, not called here, so TaskWrapper.CreateTask
        // decides when the read actually runs.
        return TaskWrapper.CreateTask<ChannelType>(fusionACS.GetActiveChannel);
    }

    public void SetActiveChannel(ChannelType newChannel)
    {
        fusionACS.SetActiveChannel(newChannel);
    }

    public Task SetActiveChannelAsync(ChannelType newChannel, Action onCompletion, Action<Exception> onError)
    {
        // The type argument names the setter's parameter type, not a result, and newValue travels
        // with the method so CreateTask can call SetActiveChannel(newChannel); the caller gets
        // back a plain Task.
        return TaskWrapper.CreateTask<ChannelType>(fusionACS.SetActiveChannel, newChannel);
    }

    internal Rectangle GetPipWindow()
    {
        return fusionACS.GetPipWindow();
    }

    internal Task<Rectangle> GetPipWindowAsync()
    {
        return TaskWrapper.CreateTask<Rectangle>(fusionACS.GetPipWindow);
    }

    internal void SetPipWindow(Rectangle newValue)
    {
        fusionACS.SetPipWindow(newValue);
    }

    internal Task SetPipWindowAsync(Rectangle newValue)
    {
        // The Rectangle is handed over exactly as given; no size or position check happens in this
        // class.
        return TaskWrapper.CreateTask<Rectangle>(fusionACS.SetPipWindow, newValue);
    }
    
    internal bool GetMsxSupported()
    {
        return fusionACS.GetMsxSupported();
    }

    internal Task<bool> GetMsxSupportedAsync()
    {
        return TaskWrapper.CreateTask<bool>(fusionACS.GetMsxSupported);
    }

    internal bool GetFusionAlwaysOn()
    {
        return fusionACS.GetFusionAlwaysOn();
    }

    internal Task<bool> GetFusionAlwaysOnAsync()
    {
        return TaskWrapper.CreateTask<bool>(fusionACS.GetFusionAlwaysOn);
    }

    /// <summary>
    /// Has no Async form; the list comes from the wrapper on each call rather than being kept here.
    /// </summary>
    public List<DisplayMode> GetValidModes()
    {
        return fusionACS.GetValidModes();
    }

    public DisplayMode GetDisplayMode()
    {
        return fusionACS.GetDisplayMode();
    }

    public Task<DisplayMode> GetDisplayModeAsync()
    {
        return TaskWrapper.CreateTask<DisplayMode>(fusionACS.GetDisplayMode);
    }

    public void SetDisplayMode(DisplayMode newValue)
    {
        fusionACS.SetDisplayMode(newValue);
    }

    public Task SetDisplayModeAsync(DisplayMode newValue)
    {
        return TaskWrapper.CreateTask<DisplayMode>(fusionACS.SetDisplayMode, newValue);
    }


    public FusionSpanLevel GetFusionSpanLevel()
    {
        return fusionACS.GetFusionSpanLevel();
    }

    public Task<FusionSpanLevel> GetFusionSpanLevelAsync()
    {
        return TaskWrapper.CreateTask<FusionSpanLevel>(fusionACS.GetFusionSpanLevel);
    }

    public void SetFusionSpanLevel(FusionSpanLevel newValue)
    {
        fusionACS.SetFusionSpanLevel(newValue);
    }

    public Task SetFusionSpanLevelAsync(FusionSpanLevel newValue)
    {
        return TaskWrapper.CreateTask<FusionSpanLevel>(fusionACS.SetFusionSpanLevel, newValue);
    }

    internal TemperatureRange GetTemperatureRange()
    {
        return fusionACS.GetTemperatureRange();
    }

    internal Task<TemperatureRange> GetTemperatureRangeAsync(Action<TemperatureRange> onReceived, Action<Exception> onError)
    {
        return TaskWrapper.CreateTask<TemperatureRange>(fusionACS.GetTemperatureRange);
    }

    internal void SetTemperatureRange(TemperatureRange newValue)
    {
        fusionACS.SetTemperatureRange(newValue);
    }

    internal Task SetTemperatureRangeAsync(TemperatureRange newValue, Action onCompletion, Action<Exception> onError)
    {
        return TaskWrapper.CreateTask<TemperatureRange>(fusionACS.SetTemperatureRange, newValue);
    }

    internal int GetTemperatureRangeSelectedIndex()
    {
        return fusionACS.GetTemperatureRangeSelectedIndex();
    }

    internal Task<int> GetTemperatureRangeSelectedIndexAsync()
    {
        return TaskWrapper.CreateTask<int>(fusionACS.GetTemperatureRangeSelectedIndex);
    }

    /// <summary>
    /// No bounds check is made here, so any int, including a negative one, reaches the wrapper
    /// unchanged.
    /// </summary>
    internal void SetTemperatureRangeSelectedIndex(int newValue)
    {
        fusionACS.SetTemperatureRangeSelectedIndex(newValue);
    }

    internal Task SetTemperatureRangeSelectedIndexAsync(int newValue)
    {
        return TaskWrapper.CreateTask<int>(fusionACS.SetTemperatureRangeSelectedIndex, newValue);
    }
    
    public double GetDistance()
    {
        return fusionACS.GetDistance();
    }

    public Task<double> GetDistanceAsync()
    {
        return TaskWrapper.CreateTask<double>(fusionACS.GetDistance);
    }

    /// <summary>
    /// Writes through fusionACS; ImageParameters has its own SetDistance that goes through a
    /// different wrapper, and nothing in this class links the two values.
    /// </summary>
    public void SetDistance(double newValue)
    {
        fusionACS.SetDistance(newValue);
    }

    public Task SetDistanceAsync(double newValue)
    {
        return TaskWrapper.CreateTask<double>(fusionACS.SetDistance, newValue);
    }

    /// <summary>
    /// Returns the ranges as the wrapper builds them. An index from GetTemperatureRangeSelectedIndex
    /// refers to a position in this list.
    /// </summary>
    public List<TemperatureRange> GetTemperatureRanges()
    {
        return fusionACS.GetTemperatureRanges();
    }
}
