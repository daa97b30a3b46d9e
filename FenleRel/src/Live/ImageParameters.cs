/*
 * Gives read, write and change-notification access to eight image parameters (reflected,
 * atmospheric and external optics temperatures, emissivity, transmission, external optics
 * transmission, distance and relative humidity) through one ImageParametersACS taken from the
 * RemoteControlACS. Each parameter has the same six members: a blocking get and set, Async forms
 * that hand the wrapper method to TaskWrapper.CreateTask, and Subscribe/Unsubscribe calls that
 * forward to the wrapper. Temperatures travel as ThermalValue and the rest as double. The class
 * keeps no values of its own, so no checks or conversions happen here.
 */
using FenleRel.Interfaces.Live;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.Utils;

namespace FenleRel.Live;

public class ImageParameters : IImageParameters
{
    /// <summary>
    /// The only state; every member, whether blocking, async or subscription, goes through this
    /// same wrapper.
    /// </summary>
    private readonly ImageParametersACS imageParameters;
    
    internal ImageParameters(RemoteControlACS remote)
    {
        imageParameters = remote.ImageParameters;
    }

    public ThermalValue GetReflectedTemperature()
    {
        return imageParameters.GetReflectedTemperature();
    }

    public Task<ThermalValue> GetReflectedTemperatureAsync()
    {
        // The getter is handed over as a delegate, so the read happens whenever
        // TaskWrapper.CreateTask invokes it, not in this call itself.
        return TaskWrapper.CreateTask<ThermalValue>(imageParameters.GetReflectedTemperature);
    }

    public void SetReflectedTemperature(ThermalValue newValue)
    {
        imageParameters.SetReflectedTemperature(newValue);
    }

    public Task SetReflectedTemperatureAsync(ThermalValue newValue)
    {
        // The type argument is the setter's parameter type; newValue is passed along with the
        // method so CreateTask can call SetReflectedTemperature(newValue).
        return TaskWrapper.CreateTask<ThermalValue>(imageParameters.SetReflectedTemperature, newValue);
    }

    public void SubscribeReflectedTemperature(Action<ThermalValue> onReceived)
    {
        // The callback goes straight to the wrapper, and this class keeps no reference to it, so
        // it cannot tell whether a handler is already registered.
        imageParameters.SubscribeReflectedTemperature(onReceived);
    }
    
    public void UnsubscribeReflectedTemperature()
    {
        // Takes no callback, so it cannot name which handler to remove; what gets removed is
        // decided by the wrapper.
        imageParameters.UnsubscribeReflectedTemperature();
    }

    public ThermalValue GetAtmosphericTemperature()
    {
        return imageParameters.GetAtmosphericTemperature();
    }

    public Task<ThermalValue> GetAtmosphericTemperatureAsync()
    {
        return TaskWrapper.CreateTask<ThermalValue>(imageParameters.GetAtmosphericTemperature);
    }

    public void SetAtmosphericTemperature(ThermalValue newValue)
    {
        imageParameters.SetAtmosphericTemperature(newValue);
    }

    public Task SetAtmosphericTemperatureAsync(ThermalValue newValue)
    {
        return TaskWrapper.CreateTask<ThermalValue>(imageParameters.SetAtmosphericTemperature, newValue);
    }

    public void SubscribeAtmosphericTemperature(Action<ThermalValue> onReceived)
    {
        imageParameters.SubscribeAtmosphericTemperature(onReceived);
    }
    
    public void UnsubscribeAtmosphericTemperature()
    {
        imageParameters.UnsubscribeAtmosphericTemperature();
    }

    public ThermalValue GetExternalOpticsTemperature()
    {
        return imageParameters.GetExternalOpticsTemperature();
    }

    public Task<ThermalValue> GetExternalOpticsTemperatureAsync()
    {
        return TaskWrapper.CreateTask<ThermalValue>( imageParameters.GetExternalOpticsTemperature);
    }

    public void SetExternalOpticsTemperature(ThermalValue newValue)
    {
        imageParameters.SetExternalOpticsTemperature(newValue);
    }

    public Task SetExternalOpticsTemperatureAsync(ThermalValue newValue)
    {
        return TaskWrapper.CreateTask<ThermalValue>(imageParameters.SetExternalOpticsTemperature, newValue);
    }

    public void SubscribeExternalOpticsTemperature(Action<ThermalValue> onReceived)
    {
        imageParameters.SubscribeExternalOpticsTemperature(onReceived);
    }
    
    public void UnsubscribeExternalOpticsTemperature()
    {
        imageParameters.UnsubscribeExternalOpticsTemperature();
    }

    /// <summary>
    /// Emissivity is a plain double passed through unchanged in both directions, and no range is
    /// checked here.
    /// </summary>
    public double GetEmissivity()
    {
        return imageParameters.GetEmissivity();
    }

    public Task<double> GetEmissivityAsync()
    {
        return TaskWrapper.CreateTask<double>(imageParameters.GetEmissivity);
    }

    public void SetEmissivity(double newValue)
    {
        imageParameters.SetEmissivity(newValue);
    }

    public Task SetEmissivityAsync(double newValue)
    {
        return TaskWrapper.CreateTask<double>(imageParameters.SetEmissivity, newValue);
    }

    public void SubscribeEmissivity(Action<double> onReceived)
    {
        imageParameters.SubscribeEmissivity(onReceived);
    }
    
    public void UnsubscribeEmissivity()
    {
        imageParameters.UnsubscribeEmissivity();
    }

    /// <summary>
    /// Transmission follows the same pattern as emissivity: a double that is neither validated nor
    /// converted in this class.
    /// </summary>
    public double GetTransmission()
    {
        return imageParameters.GetTransmission();
    }

    public Task<double> GetTransmissionAsync()
    {
        return TaskWrapper.CreateTask<double>(imageParameters.GetTransmission);
    }

    public void SetTransmission(double newValue)
    {
        imageParameters.SetTransmission(newValue);
    }

    public Task SetTransmissionAsync(double newValue)
    {
        return TaskWrapper.CreateTask<double>(imageParameters.SetTransmission, newValue);
    }

    public void SubscribeTransmission(Action<double> onReceived)
    {
        imageParameters.SubscribeTransmission(onReceived);
    }
    
    public void UnsubscribeTransmission()
    {
        imageParameters.UnsubscribeTransmission();
    }

    public double GetExternalOpticsTransmission()
    {
        return imageParameters.GetExternalOpticsTransmission();
    }

    public Task<double> GetExternalOpticsTransmissionAsync()
    {
        return TaskWrapper.CreateTask<double>(imageParameters.GetExternalOpticsTransmission);
    }

    public void SetExternalOpticsTransmission(double newValue)
    {
        imageParameters.SetExternalOpticsTransmission(newValue);
    }

    public Task SetExternalOpticsTransmissionAsync(double newValue)
    {
        return TaskWrapper.CreateTask<double>(imageParameters.SetExternalOpticsTransmission, newValue);
    }

    public void SubscribeExternalOpticsTransmission(Action<double> onReceived)
    {
        imageParameters.SubscribeExternalOpticsTransmission(onReceived);
    }
    
    public void UnsubscribeExternalOpticsTransmission()
    {
        imageParameters.UnsubscribeExternalOpticsTransmission();
    }

    /// <summary>
    /// Goes through the image parameters wrapper; Fusion has its own GetDistance reached through a
    /// different wrapper, and this code does not tie the two together.
    /// </summary>
    public double GetDistance()
    {
        return imageParameters.GetDistance();
    }

    public Task<double> GetDistanceAsync()
    {
        return TaskWrapper.CreateTask<double>(imageParameters.GetDistance);
    }

    public void SetDistance(double newValue)
    {
        imageParameters.SetDistance(newValue);
    }

    public Task SetDistanceAsync(double newValue)
    {
        return TaskWrapper.CreateTask<double>(imageParameters.SetDistance, newValue);
    }

    public void SubscribeDistance(Action<double> onReceived)
    {
        imageParameters.SubscribeDistance(onReceived);
    }
    
    public void UnsubscribeDistance()
    {
        imageParameters.UnsubscribeDistance();
    }

    public double GetRelativeHumidity()
    {
        return imageParameters.GetRelativeHumidity();
    }

    public Task<double> GetRelativeHumidityAsync()
    {
        return TaskWrapper.CreateTask<double>(imageParameters.GetRelativeHumidity);
    }

    public void SetRelativeHumidity(double newValue)
    {
        imageParameters.SetRelativeHumidity(newValue);
    }

    public Task SetRelativeHumidityAsync(double newValue)
    {
        return TaskWrapper.CreateTask<double>(imageParameters.SetRelativeHumidity, newValue);
    }

    /// <summary>
    /// Like the other subscriptions, the callback receives a double and is not stored by this
    /// class.
    /// </summary>
    public void SubscribeRelativeHumidity(Action<double> onReceived)
    {
        imageParameters.SubscribeRelativeHumidity(onReceived);
    }
    
    public void UnsubscribeRelativeHumidity()
    {
        imageParameters.UnsubscribeRelativeHumidity();
    }
}
