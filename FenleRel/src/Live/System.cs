using FenleRel.Interfaces.Live.RemoteControl;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.Utils;

using SystemACS = FenleRel.Internal.ACSWrappers.Live.SystemACS;

namespace FenleRel.Live;

/// <summary>
/// Device clock, time zone, health check, reset and reboot. This type's name shadows the System
/// namespace inside this namespace.
/// </summary>
public class System : ISystem
{
    private readonly SystemACS system;

    internal System(RemoteControlACS remoteControl)
    {
        this.system = remoteControl.System;
    }

    /**
     * Get date and time of the system
     * @return <tt>DateTime</tt> containing the date and time
     */
    public DateTime? GetTime()
    {
        // The result is nullable, so callers must handle a missing time.
        return system.GetTime();
    }

    /**
     * Get date and time of the system
     * @return <tt>DateTime</tt> containing the date and time
     */
    public Task<DateTime?> GetTimeAsync()
    {
        // Completes with null when the wrapper returns no time.
        return TaskWrapper.CreateTask<DateTime?>(system.GetTime);
    }

    /**
     * Set date and time of the target
     * @param[in] newTime new date
     */
    public void SetTime(DateTime newTime)
    {
        // The given DateTime is passed on unchanged. Its Kind is not adjusted here.
        system.SetTime(newTime);
    }

    /**
     * Set date and time of the target
     * @param[in] newTime new date
     */
    public Task SetTimeAsync(DateTime newTime)
    {
        return TaskWrapper.CreateTask<DateTime>(system.SetTime, newTime);
    }

    /**
     * Get the local time zone name
     * @return local time zone name
     */
    public string GetTimeZoneName()
    {
        return system.GetTimeZoneName();
    }

    /**
     * Get the local time zone name
     * @return local time zone name
     */
    public Task<string> GetTimeZoneNameAsync()
    {
        return TaskWrapper.CreateTask<string>(system.GetTimeZoneName);
    }

    /**
     * Set the local time zone name
     * @param[in] timeZoneName new time zone name
     * @Remark--A restart is required for this setting to take effect.
     */
    public void SetTimeZoneName(string timeZoneName)
    {
        // The name is passed on as given. It only takes effect after a restart, as noted above.
        system.SetTimeZoneName(timeZoneName);
    }

    /**
     * Set the local time zone name
     * @param[in] timeZoneName new time zone name
     * @Remark--A restart is required for this setting to take effect.
     */
    public Task SetTimeZoneNameAsync(string timeZoneName)
    {
        return TaskWrapper.CreateTask<string>(system.SetTimeZoneName, timeZoneName);
    }

    /**
     * Check if the system is up by one of two means:
     * First, a TCP connection is attempted to the connection timeout provided in options.
     * Afterwards, if using NI Linux RT, a TCP connection is attempted to the recovery port.
     * If either one of those connections succeeded, this function returns true.
     * @return status of the system
     */
    public bool IsSystemUp()
    {
        // Calls GetIsSystemUp on the wrapper. The public name drops the Get prefix.
        return system.GetIsSystemUp();
    }

    /**
     * Check if the system is up by one of two means:
     * First, a TCP connection is attempted to the connection timeout provided in options.
     * Afterwards, if using NI Linux RT, a TCP connection is attempted to the recovery port.
     * If either one of those connections succeeded, this function returns true.
     * @return status of the system
     */
    public Task<bool> IsSystemUpAsync()
    {
        return TaskWrapper.CreateTask<bool>(system.GetIsSystemUp);
    }

    /**
     * Reset the ACS firmware to its factory default.
     * This deletes all ACS user files, except for the 'MySpots.csv' file, and resets all ACS settings.
     */
    public void FactoryReset()
    {
        system.FactoryReset();
    }

    /**
     * Reset the ACS firmware to its factory default.
     * This deletes all ACS user files, except for the 'MySpots.csv' file, and resets all ACS settings.
     */
    public Task FactoryResetAsync()
    {
        // Unlike the other async methods, this wraps the wrapper's own FactoryResetAsync instead
        // of the synchronous FactoryReset.
        return TaskWrapper.CreateTask(system.FactoryResetAsync);
    }

    /**
     * Reboot remote ACS device
     */
    public void Reboot()
    {
        system.Reboot();
    }

    /**
     * Reboot remote ACS device
     */
    public Task RebootAsync()
    {
        // Wraps the wrapper's RebootAsync, not Reboot, in the same way as FactoryResetAsync.
        return TaskWrapper.CreateTask(system.RebootAsync);
    }
}
