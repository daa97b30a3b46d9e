/*
 * Implements IScale by forwarding each setting to the ScaleACS of one RemoteControlACS: the
 * auto-adjust flag, the scale minimum and maximum, the temperature range and the active flag.
 * Every setting has a blocking getter and setter plus async counterparts that TaskWrapper builds
 * from the same wrapper methods.
 */
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Live;
using FenleRel.Internal.Utils;
using FenleRel.Interfaces.Live.RemoteControl;
using TemperatureRange = FenleRel.Internal.ACSWrappers.TemperatureRange;

namespace FenleRel.Live;

public class Scale : IScale
{
    /// <summary>
    /// Taken from the remote-control wrapper once in the constructor and never replaced.
    /// </summary>
    private readonly ScaleACS scaleACS;

    internal Scale(RemoteControlACS remoteControlACS)
    {
        this.scaleACS = remoteControlACS.Scale;
    }

    public bool GetAutoAdjust()
    {
        return scaleACS.GetAutoAdjust();
    }

    public Task<bool> GetAutoAdjustAsync()
    {
        // Getter Tasks pass the result type as the only type argument.
        return TaskWrapper.CreateTask<bool>(scaleACS.GetAutoAdjust);
    }

    public void SetAutoAdjust(bool newValue)
    {
        scaleACS.SetAutoAdjust(newValue);
    }

    public Task SetAutoAdjustAsync(bool newValue)
    {
        // For setters the single type argument is the parameter type, and newValue is handed to
        // TaskWrapper so the call runs inside the Task.
        return TaskWrapper.CreateTask<bool>(scaleACS.SetAutoAdjust, newValue);
    }

    public ThermalValue GetScaleMin()
    {
        return scaleACS.GetScaleMin();
    }

    public Task<ThermalValue> GetScaleMinAsync()
    {
        return TaskWrapper.CreateTask<ThermalValue>(scaleACS.GetScaleMin);
    }

    public void SetScaleMin(ThermalValue newValue)
    {
        scaleACS.SetScaleMin(newValue);
    }

    public Task SetScaleMinAsync(ThermalValue newValue)
    {
        return TaskWrapper.CreateTask<ThermalValue>(scaleACS.SetScaleMin, newValue);
    }

    public ThermalValue GetScaleMax()
    {
        return scaleACS.GetScaleMax();
    }

    public Task<ThermalValue> GetScaleMaxAsync()
    {
        return TaskWrapper.CreateTask<ThermalValue>(scaleACS.GetScaleMax);
    }

    public void SetScaleMax(ThermalValue newValue)
    {
        scaleACS.SetScaleMax(newValue);
    }

    public Task SetScaleMaxAsync(ThermalValue newValue)
    {
        return TaskWrapper.CreateTask<ThermalValue>(scaleACS.SetScaleMax, newValue);
    }

    public TemperatureRange GetTemperatureRange()
    {
        return scaleACS.GetTemperatureRange();
    }

    public Task<TemperatureRange> GetTemperatureRangeAsync()
    {
        return TaskWrapper.CreateTask<TemperatureRange>(scaleACS.GetTemperatureRange);
    }

    public void SetTemperatureRange(TemperatureRange newValue)
    {
        scaleACS.SetTemperatureRange(newValue);
    }

    public Task SetTemperatureRangeAsync(TemperatureRange newValue)
    {
        return TaskWrapper.CreateTask<TemperatureRange>(scaleACS.SetTemperatureRange, newValue);
    }

    public bool GetScaleActive()
    {
        return scaleACS.GetScaleActive();
    }

    public Task<bool> GetScaleActiveAsync()
    {
        return TaskWrapper.CreateTask<bool>(scaleACS.GetScaleActive);
    }

    public void SetScaleActive(bool newValue)
    {
        scaleACS.SetScaleActive(newValue);
    }

    public Task SetScaleActiveAsync(bool newValue)
    {
        return TaskWrapper.CreateTask<bool>(scaleACS.SetScaleActive, newValue);
    }
}
