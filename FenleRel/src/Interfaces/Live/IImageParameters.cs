/*
 * Remote image measurement parameters, eight in all: three temperatures as ThermalValue and five
 * values as double. Every parameter follows the same six-member pattern: get, Task get, set, Task
 * set, subscribe with a callback, and unsubscribe.
 */
using System;
using System.Threading.Tasks;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Live;
namespace FenleRel.Interfaces.Live
{
    public interface IImageParameters
    {
        ThermalValue GetReflectedTemperature();
        Task<ThermalValue> GetReflectedTemperatureAsync();
        void SetReflectedTemperature(ThermalValue newValue);
        Task SetReflectedTemperatureAsync(ThermalValue newValue);
        /// <summary>
        /// Subscribe takes only a callback and Unsubscribe takes nothing, so no token identifies
        /// which callback to remove; the same holds for every parameter below.
        /// </summary>
        void SubscribeReflectedTemperature(Action<ThermalValue> onReceived);
        void UnsubscribeReflectedTemperature();

        ThermalValue GetAtmosphericTemperature();
        Task<ThermalValue> GetAtmosphericTemperatureAsync();
        void SetAtmosphericTemperature(ThermalValue newValue);
        Task SetAtmosphericTemperatureAsync(ThermalValue newValue);
        void SubscribeAtmosphericTemperature(Action<ThermalValue> onReceived);
        void UnsubscribeAtmosphericTemperature();

        ThermalValue GetExternalOpticsTemperature();
        Task<ThermalValue> GetExternalOpticsTemperatureAsync();
        void SetExternalOpticsTemperature(ThermalValue newValue);
        Task SetExternalOpticsTemperatureAsync(ThermalValue newValue);
        void SubscribeExternalOpticsTemperature(Action<ThermalValue> onReceived);
        void UnsubscribeExternalOpticsTemperature();

        /// <summary>
        /// Emissivity, both transmissions, distance and humidity are bare doubles with no unit
        /// attached, so units must be agreed outside this interface.
        /// </summary>
        double GetEmissivity();
        Task<double> GetEmissivityAsync();
        void SetEmissivity(double newValue);
        Task SetEmissivityAsync(double newValue);
        void SubscribeEmissivity(Action<double> onReceived);
        void UnsubscribeEmissivity();

        double GetTransmission();
        Task<double> GetTransmissionAsync();
        void SetTransmission(double newValue);
        Task SetTransmissionAsync(double newValue);
        void SubscribeTransmission(Action<double> onReceived);
        void UnsubscribeTransmission();

        /// <summary>
        /// External optics transmission is a separate value from Transmission above, with its own
        /// subscription.
        /// </summary>
        double GetExternalOpticsTransmission();
        Task<double> GetExternalOpticsTransmissionAsync();
        void SetExternalOpticsTransmission(double newValue);
        Task SetExternalOpticsTransmissionAsync(double newValue);
        void SubscribeExternalOpticsTransmission(Action<double> onReceived);
        void UnsubscribeExternalOpticsTransmission();

        /// <summary>
        /// This distance belongs to the image parameters; IFocus declares its own GetDistance and
        /// SubscribeDistance with the same shapes.
        /// </summary>
        double GetDistance();
        Task<double> GetDistanceAsync();
        void SetDistance(double newValue);
        Task SetDistanceAsync(double newValue);
        void SubscribeDistance(Action<double> onReceived);
        void UnsubscribeDistance();

        double GetRelativeHumidity();
        Task<double> GetRelativeHumidityAsync();
        void SetRelativeHumidity(double newValue);
        Task SetRelativeHumidityAsync(double newValue);
        void SubscribeRelativeHumidity(Action<double> onReceived);
        void UnsubscribeRelativeHumidity();
    }
}
