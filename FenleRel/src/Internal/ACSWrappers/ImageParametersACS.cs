using FenleRel.Internal.DllImport.Live;
using static FenleRel.Internal.DllImport.Live.ImageParametersImport;
using System;
using FenleRel.Internal.DllImport.Tools;
using FenleRel.Exceptions;

namespace FenleRel.Internal.ACSWrappers;

/// <summary>
/// It enables access to the image quality parameters of a live remote control instance.
/// </summary>
internal class ImageParametersACS
{
    /// <summary>
    /// This class does not own the remote control handle and never frees it; the handle must stay
    /// valid for as long as this object is used.
    /// </summary>
    private readonly IntPtr nativeRemoteControl;
    internal ImageParametersACS(IntPtr remote)
    {
        nativeRemoteControl = remote;
    }

    /// <summary>
    /// Gets the reflected temperature synchronously.
    /// </summary>
    /// <returns>The retrieved value.</returns>
    /// <exception cref="Exception">Thrown when an error occurs while getting the value.</exception>
    internal ThermalValue GetReflectedTemperature()
    {
        // Each call fetches a fresh native property handle, so no handle is cached across calls
        // that might outlive the remote control.
        return PropertyACS.GetThermalValueSync(ReflectedTemperatureProperty());
    }

    /// <summary>
    /// Gets the reflected temperature asynchronously.
    /// </summary>
    /// <param name="onReceived">The action to be called when the value is received.</param>
    /// <param name="onError">The action to be called when an error occurs.</param>
    internal void GetReflectedTemperature(System.Action<ThermalValue> onReceived, System.Action<Exception> onError)
    {
        // The callbacks run when the native layer answers, which may be after this method has
        // returned.
        PropertyACS.GetThermalValueAsync(ReflectedTemperatureProperty(), onReceived, onError);
    }

    /// <summary>
    /// Sets the reflected temperature synchronously.
    /// </summary>
    /// <param name="newValue">The new value to set.</param>
    /// <exception cref="Exception">Thrown when an error occurs while setting the value.</exception>
    internal void SetReflectedTemperature(ThermalValue newValue)
    {
        // A native failure surfaces as an exception through the property helper rather than as a
        // return value.
        PropertyACS.SetThermalValueSync(ReflectedTemperatureProperty(), newValue);
    }

    /// <summary>
    /// Sets the reflected temperature asynchronously.
    /// </summary>
    /// <param name="newValue">The new value to set.</param>
    /// <param name="onCompletion">The action to be called when the value is set successfully.</param>
    /// <param name="onError">The action to be called when an error occurs.</param>
    internal void SetReflectedTemperature(ThermalValue newValue, System.Action onCompletion, System.Action<Exception> onError)
    {
        PropertyACS.SetThermalValueAsync(ReflectedTemperatureProperty(), newValue, onCompletion, onError);
    }

    /// <summary>
    /// Subscribes to the reflected temperature property and invokes the specified action when a new value is received.
    /// </summary>
    /// <param name="onReceived">The action to be invoked when a new value is received.</param>
    internal void SubscribeReflectedTemperature(System.Action<ThermalValue> onReceived)
    {
        // The subscription stays active until the matching unsubscribe call, which looks the
        // property up again by the same accessor.
        PropertyACS.SubscribeThermalValue(ReflectedTemperatureProperty(), onReceived);
    }

    /// <summary>
    /// Unsubscribes from the reflected temperature property.
    /// </summary>
    internal void UnsubscribeReflectedTemperature()
    {
        // Unsubscribing goes through a newly fetched property handle, so it relies on the native
        // side mapping it to the same property.
        PropertyACS.UnsubscribeThermalValue(ReflectedTemperatureProperty());
    }

    /// <summary>
    /// Gets the atmospheric temperature synchronously.
    /// </summary>
    /// <returns>The retrieved value.</returns>
    /// <exception cref="Exception">Thrown when an error occurs while getting the value.</exception>
    internal ThermalValue GetAtmosphericTemperature()
    {
        return PropertyACS.GetThermalValueSync(AtmosphericTemperatureProperty());
    }

    /// <summary>
    /// Gets the atmospheric temperature asynchronously.
    /// </summary>
    /// <param name="onReceived">The action to be called when the value is received.</param>
    /// <param name="onError">The action to be called when an error occurs.</param>
    internal void GetAtmosphericTemperature(System.Action<ThermalValue> onReceived, System.Action<Exception> onError)
    {
        PropertyACS.GetThermalValueAsync(AtmosphericTemperatureProperty(), onReceived, onError);
    }

    /// <summary>
    /// Sets the atmospheric temperature synchronously.
    /// </summary>
    /// <param name="newValue">The new value to set.</param>
    /// <exception cref="Exception">Thrown when an error occurs while setting the value.</exception>
    internal void SetAtmosphericTemperature(ThermalValue newValue)
    {
        PropertyACS.SetThermalValueSync(AtmosphericTemperatureProperty(), newValue);
    }

    /// <summary>
    /// Sets the atmospheric temperature asynchronously.
    /// </summary>
    /// <param name="newValue">The new value to set.</param>
    /// <param name="onCompletion">The action to be called when the value is set successfully.</param>
    /// <param name="onError">The action to be called when an error occurs.</param>
    internal void SetAtmosphericTemperature(ThermalValue newValue, System.Action onCompletion, System.Action<Exception> onError)
    {
        PropertyACS.SetThermalValueAsync(AtmosphericTemperatureProperty(), newValue, onCompletion, onError);
    }

    /// <summary>
    /// Subscribes to the atmospheric temperature property and invokes the specified action when a new value is received.
    /// </summary>
    /// <param name="onReceived">The action to be invoked when a new value is received.</param>
    internal void SubscribeAtmosphericTemperature(System.Action<ThermalValue> onReceived)
    {
        PropertyACS.SubscribeThermalValue(AtmosphericTemperatureProperty(), onReceived);
    }

    /// <summary>
    /// Unsubscribes from the atmospheric temperature property.
    /// </summary>
    internal void UnsubscribeAtmosphericTemperature()
    {
        PropertyACS.UnsubscribeThermalValue(AtmosphericTemperatureProperty());
    }

    /// <summary>
    /// Gets the external optics temperature synchronously.
    /// </summary>
    /// <returns>The retrieved value.</returns>
    /// <exception cref="Exception">Thrown when an error occurs while getting the value.</exception>
    internal ThermalValue GetExternalOpticsTemperature()
    {
        return PropertyACS.GetThermalValueSync(ExternalOpticsTemperatureProperty());
    }

    /// <summary>
    /// Gets the external optics temperature asynchronously.
    /// </summary>
    /// <param name="onReceived">The action to be called when the value is received.</param>
    /// <param name="onError">The action to be called when an error occurs.</param>
    internal void GetExternalOpticsTemperature(System.Action<ThermalValue> onReceived, System.Action<Exception> onError)
    {
        PropertyACS.GetThermalValueAsync(ExternalOpticsTemperatureProperty(), onReceived, onError);
    }

    /// <summary>
    /// Sets the external optics temperature synchronously.
    /// </summary>
    /// <param name="newValue">The new value to set.</param>
    /// <exception cref="Exception">Thrown when an error occurs while setting the value.</exception>
    internal void SetExternalOpticsTemperature(ThermalValue newValue)
    {
        PropertyACS.SetThermalValueSync(ExternalOpticsTemperatureProperty(), newValue);
    }

    /// <summary>
    /// Sets the external optics temperature asynchronously.
    /// </summary>
    /// <param name="newValue">The new value to set.</param>
    /// <param name="onCompletion">The action to be called when the value is set successfully.</param>
    /// <param name="onError">The action to be called when an error occurs.</param>
    internal void SetExternalOpticsTemperature(ThermalValue newValue, System.Action onCompletion, System.Action<Exception> onError)
    {
        PropertyACS.SetThermalValueAsync(ExternalOpticsTemperatureProperty(), newValue, onCompletion, onError);
    }

    /// <summary>
    /// Subscribes to the external optics temperature property and invokes the specified action when a new value is received.
    /// </summary>
    /// <param name="onReceived">The action to be invoked when a new value is received.</param>
    internal void SubscribeExternalOpticsTemperature(System.Action<ThermalValue> onReceived)
    {
        PropertyACS.SubscribeThermalValue(ExternalOpticsTemperatureProperty(), onReceived);
    }

    /// <summary>
    /// Unsubscribes from the external optics temperature property.
    /// </summary>
    internal void UnsubscribeExternalOpticsTemperature()
    {
        PropertyACS.UnsubscribeThermalValue(ExternalOpticsTemperatureProperty());
    }

    /// <summary>
    /// Gets the emissivity synchronously.
    /// </summary>
    /// <returns>The retrieved value.</returns>
    /// <exception cref="Exception">Thrown when an error occurs while getting the value.</exception>
    internal double GetEmissivity()
    {
        // Emissivity, transmission, distance and humidity are plain doubles, while the temperature
        // properties use ThermalValue.
        return PropertyACS.GetDoubleSync(EmissivityProperty());
    }

    /// <summary>
    /// Gets the emissivity asynchronously.
    /// </summary>
    /// <param name="onReceived">The action to be called when the value is received.</param>
    /// <param name="onError">The action to be called when an error occurs.</param>
    internal void GetEmissivity(System.Action<double> onReceived, System.Action<Exception> onError)
    {
        PropertyACS.GetDoubleAsync(EmissivityProperty(), onReceived, onError);
    }

    /// <summary>
    /// Sets the emissivity synchronously.
    /// </summary>
    /// <param name="newValue">The new value to set.</param>
    /// <exception cref="Exception">Thrown when an error occurs while setting the value.</exception>
    internal void SetEmissivity(double newValue)
    {
        PropertyACS.SetDoubleSync(EmissivityProperty(), newValue);
    }

    /// <summary>
    /// Sets the emissivity asynchronously.
    /// </summary>
    /// <param name="newValue">The new value to set.</param>
    /// <param name="onCompletion">The action to be called when the value is set successfully.</param>
    /// <param name="onError">The action to be called when an error occurs.</param>
    internal void SetEmissivity(double newValue, System.Action onCompletion, System.Action<Exception> onError)
    {
        PropertyACS.SetDoubleAsync(EmissivityProperty(), newValue, onCompletion, onError);
    }

    /// <summary>
    /// Subscribes to the emissivity property and invokes the specified action when a new value is received.
    /// </summary>
    /// <param name="onReceived">The action to be invoked when a new value is received.</param>
    internal void SubscribeEmissivity(System.Action<double> onReceived)
    {
        // Only one subscription per property is kept, so calling this again has whatever effect
        // the property helper gives to a repeat subscription.
        PropertyACS.SubscribeDouble(EmissivityProperty(), onReceived);
    }

    /// <summary>
    /// Unsubscribes from the emissivity property.
    /// </summary>
    internal void UnsubscribeEmissivity()
    {
        PropertyACS.UnsubscribeDouble(EmissivityProperty());
    }

    /// <summary>
    /// Gets the transmission synchronously.
    /// </summary>
    /// <returns>The retrieved value.</returns>
    /// <exception cref="Exception">Thrown when an error occurs while getting the value.</exception>
    internal double GetTransmission()
    {
        return PropertyACS.GetDoubleSync(TransmissionProperty());
    }

    /// <summary>
    /// Gets the transmission asynchronously.
    /// </summary>
    /// <param name="onReceived">The action to be called when the value is received.</param>
    /// <param name="onError">The action to be called when an error occurs.</param>
    internal void GetTransmission(System.Action<double> onReceived, System.Action<Exception> onError)
    {
        PropertyACS.GetDoubleAsync(TransmissionProperty(), onReceived, onError);
    }

    /// <summary>
    /// Sets the transmission synchronously.
    /// </summary>
    /// <param name="newValue">The new value to set.</param>
    /// <exception cref="Exception">Thrown when an error occurs while setting the value.</exception>
    internal void SetTransmission(double newValue)
    {
        PropertyACS.SetDoubleSync(TransmissionProperty(), newValue);
    }

    /// <summary>
    /// Sets the transmission asynchronously.
    /// </summary>
    /// <param name="newValue">The new value to set.</param>
    /// <param name="onCompletion">The action to be called when the value is set successfully.</param>
    /// <param name="onError">The action to be called when an error occurs.</param>
    internal void SetTransmission(double newValue, System.Action onCompletion, System.Action<Exception> onError)
    {
        PropertyACS.SetDoubleAsync(TransmissionProperty(), newValue, onCompletion, onError);
    }

    /// <summary>
    /// Subscribes to the transmission property and invokes the specified action when a new value is received.
    /// </summary>
    /// <param name="onReceived">The action to be invoked when a new value is received.</param>
    internal void SubscribeTransmission(System.Action<double> onReceived)
    {
        PropertyACS.SubscribeDouble(TransmissionProperty(), onReceived);
    }

    /// <summary>
    /// Unsubscribes from the transmission property.
    /// </summary>
    internal void UnsubscribeTransmission()
    {
        PropertyACS.UnsubscribeDouble(TransmissionProperty());
    }

    /// <summary>
    /// Gets the external optics transmission synchronously.
    /// </summary>
    /// <returns>The retrieved value.</returns>
    /// <exception cref="Exception">Thrown when an error occurs while getting the value.</exception>
    internal double GetExternalOpticsTransmission()
    {
        return PropertyACS.GetDoubleSync(ExternalOpticsTransmissionProperty());
    }

    /// <summary>
    /// Gets the external optics transmission asynchronously.
    /// </summary>
    /// <param name="onReceived">The action to be called when the value is received.</param>
    /// <param name="onError">The action to be called when an error occurs.</param>
    internal void GetExternalOpticsTransmission(System.Action<double> onReceived, System.Action<Exception> onError)
    {
        PropertyACS.GetDoubleAsync(ExternalOpticsTransmissionProperty(), onReceived, onError);
    }

    /// <summary>
    /// Sets the external optics transmission synchronously.
    /// </summary>
    /// <param name="newValue">The new value to set.</param>
    /// <exception cref="Exception">Thrown when an error occurs while setting the value.</exception>
    internal void SetExternalOpticsTransmission(double newValue)
    {
        PropertyACS.SetDoubleSync(ExternalOpticsTransmissionProperty(), newValue);
    }

    /// <summary>
    /// Sets the external optics transmission asynchronously.
    /// </summary>
    /// <param name="newValue">The new value to set.</param>
    /// <param name="onCompletion">The action to be called when the value is set successfully.</param>
    /// <param name="onError">The action to be called when an error occurs.</param>
    internal void SetExternalOpticsTransmission(double newValue, System.Action onCompletion, System.Action<Exception> onError)
    {
        PropertyACS.SetDoubleAsync(ExternalOpticsTransmissionProperty(), newValue, onCompletion, onError);
    }

    /// <summary>
    /// Subscribes to the external optics transmission property and invokes the specified action when a new value is received.
    /// </summary>
    /// <param name="onReceived">The action to be invoked when a new value is received.</param>
    internal void SubscribeExternalOpticsTransmission(System.Action<double> onReceived)
    {
        PropertyACS.SubscribeDouble(ExternalOpticsTransmissionProperty(), onReceived);
    }

    /// <summary>
    /// Unsubscribes from the external optics transmission property.
    /// </summary>
    internal void UnsubscribeExternalOpticsTransmission()
    {
        PropertyACS.UnsubscribeDouble(ExternalOpticsTransmissionProperty());
    }

    /// <summary>
    /// Gets the distance synchronously.
    /// </summary>
    /// <returns>The retrieved value.</returns>
    /// <exception cref="Exception">Thrown when an error occurs while getting the value.</exception>
    internal double GetDistance()
    {
        return PropertyACS.GetDoubleSync(DistanceProperty());
    }

    /// <summary>
    /// Gets the distance asynchronously.
    /// </summary>
    /// <param name="onReceived">The action to be called when the value is received.</param>
    /// <param name="onError">The action to be called when an error occurs.</param>
    internal void GetDistance(System.Action<double> onReceived, System.Action<Exception> onError)
    {
        PropertyACS.GetDoubleAsync(DistanceProperty(), onReceived, onError);
    }

    /// <summary>
    /// Sets the distance synchronously.
    /// </summary>
    /// <param name="newValue">The new value to set.</param>
    /// <exception cref="Exception">Thrown when an error occurs while setting the value.</exception>
    internal void SetDistance(double newValue)
    {
        PropertyACS.SetDoubleSync(DistanceProperty(), newValue);
    }

    /// <summary>
    /// Sets the distance asynchronously.
    /// </summary>
    /// <param name="newValue">The new value to set.</param>
    /// <param name="onCompletion">The action to be called when the value is set successfully.</param>
    /// <param name="onError">The action to be called when an error occurs.</param>
    internal void SetDistance(double newValue, System.Action onCompletion, System.Action<Exception> onError)
    {
        PropertyACS.SetDoubleAsync(DistanceProperty(), newValue, onCompletion, onError);
    }

    /// <summary>
    /// Subscribes to the distance property and invokes the specified action when a new value is received.
    /// </summary>
    /// <param name="onReceived">The action to be invoked when a new value is received.</param>
    internal void SubscribeDistance(System.Action<double> onReceived)
    {
        PropertyACS.SubscribeDouble(DistanceProperty(), onReceived);
    }

    /// <summary>
    /// Unsubscribes from the distance property.
    /// </summary>
    internal void UnsubscribeDistance()
    {
        PropertyACS.UnsubscribeDouble(DistanceProperty());
    }

    /// <summary>
    /// Gets the relative humidity synchronously.
    /// </summary>
    /// <returns>The retrieved value.</returns>
    /// <exception cref="Exception">Thrown when an error occurs while getting the value.</exception>
    internal double GetRelativeHumidity()
    {
        return PropertyACS.GetDoubleSync(RelativeHumidityProperty());
    }

    /// <summary>
    /// Gets the relative humidity asynchronously.
    /// </summary>
    /// <param name="onReceived">The action to be called when the value is received.</param>
    /// <param name="onError">The action to be called when an error occurs.</param>
    internal void GetRelativeHumidity(System.Action<double> onReceived, System.Action<Exception> onError)
    {
        PropertyACS.GetDoubleAsync(RelativeHumidityProperty(), onReceived, onError);
    }

    /// <summary>
    /// Sets the relative humidity synchronously.
    /// </summary>
    /// <param name="newValue">The new value to set.</param>
    /// <exception cref="Exception">Thrown when an error occurs while setting the value.</exception>
    internal void SetRelativeHumidity(double newValue)
    {
        PropertyACS.SetDoubleSync(RelativeHumidityProperty(), newValue);
    }

    /// <summary>
    /// Sets the relative humidity asynchronously.
    /// </summary>
    /// <param name="newValue">The new value to set.</param>
    /// <param name="onCompletion">The action to be called when the value is set successfully.</param>
    /// <param name="onError">The action to be called when an error occurs.</param>
    internal void SetRelativeHumidity(double newValue, System.Action onCompletion, System.Action<Exception> onError)
    {
        PropertyACS.SetDoubleAsync(RelativeHumidityProperty(), newValue, onCompletion, onError);
    }

    /// <summary>
    /// Subscribes to the relative humidity property and invokes the specified action when a new value is received.
    /// </summary>
    /// <param name="onReceived">The action to be invoked when a new value is received.</param>
    internal void SubscribeRelativeHumidity(System.Action<double> onReceived)
    {
        PropertyACS.SubscribeDouble(RelativeHumidityProperty(), onReceived);
    }

    /// <summary>
    /// Unsubscribes from the relative humidity property.
    /// </summary>
    internal void UnsubscribeRelativeHumidity()
    {
        PropertyACS.UnsubscribeDouble(RelativeHumidityProperty());
    }

    /// <summary>
    /// Every property accessor checks the native error status right after the lookup, so a bad
    /// remote handle throws before any get, set or subscribe is tried.
    /// </summary>
    private IntPtr ReflectedTemperatureProperty()
    {
        var prop = ACS_Remote_ImageParameters_reflectedTemperature(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();
        return prop;
    }

    private IntPtr AtmosphericTemperatureProperty()
    {
        var prop = ACS_Remote_ImageParameters_atmosphericTemperature(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();
        return prop;
    }

    private IntPtr ExternalOpticsTemperatureProperty()
    {
        var prop = ACS_Remote_ImageParameters_externalOpticsTemperature(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();
        return prop;
    }

    private IntPtr EmissivityProperty()
    {
        var prop = ACS_Remote_ImageParameters_emissivity(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();
        return prop;
    }

    private IntPtr TransmissionProperty()
    {
        var prop = ACS_Remote_ImageParameters_transmission(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();
        return prop;
    }

    private IntPtr ExternalOpticsTransmissionProperty()
    {
        var prop = ACS_Remote_ImageParameters_externalOpticsTransmission(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();
        return prop;
    }

    private IntPtr DistanceProperty()
    {
        var prop = ACS_Remote_ImageParameters_distance(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();
        return prop;
    }

    /// <summary>
    /// The same pattern as the other accessors: look up, check status, then return the raw property
    /// handle.
    /// </summary>
    private IntPtr RelativeHumidityProperty()
    {
        var prop = ACS_Remote_ImageParameters_relativeHumidity(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();
        return prop;
    }
}
