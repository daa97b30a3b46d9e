/*
 * Camera system contract: time and time zone name with setters, a system-up check, factory reset
 * and reboot, all in sync and Task forms.
 */
using System;
using System.Threading.Tasks;
namespace FenleRel.Interfaces.Live.RemoteControl
{
    public interface ISystem
    {
        /// <summary>
        /// The returned time may be null, while SetTime requires a value.
        /// </summary>
        DateTime? GetTime();
        Task<DateTime?> GetTimeAsync();
        void SetTime(DateTime newTime);
        Task SetTimeAsync(DateTime newTime);

        string GetTimeZoneName();
        Task<string> GetTimeZoneNameAsync();
        void SetTimeZoneName(string timeZoneName);
        Task SetTimeZoneNameAsync(string timeZoneName);

        bool IsSystemUp();
        Task<bool> IsSystemUpAsync();

        void FactoryReset();
        Task FactoryResetAsync();
        void Reboot();
        Task RebootAsync();
    }
}
