/*
 * Reports the battery charge through the battery handle taken from a remote-control wrapper, once
 * as a blocking call and once as a Task that TaskWrapper builds around the same native getter.
 */
using FenleRel.Interfaces.Live.RemoteControl;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Live;
using FenleRel.Internal.Utils;

namespace FenleRel.Live
{
    public class Battery : IBattery
    {
        internal Battery(RemoteControlACS remote)
        {
            battery = remote.Battery;
        }

        public int GetBatteryPercentage()
        {
            return battery.GetBatteryPercentage();
        }

        public Task<int> GetBatteryPercentageAsync()
        {
            return TaskWrapper.CreateTask<int>(battery.GetBatteryPercentage);
        }


        private readonly BatteryACS battery;

    }
}
