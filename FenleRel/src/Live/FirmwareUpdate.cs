/*
 * Drives firmware work on the device through the firmware-update handle of a remote-control
 * wrapper: reading update status, installing from a list of file paths, cancelling, and rebooting
 * into an operating mode. Each action has a blocking form and a Task form built with TaskWrapper.
 * The class is internal, so its public members can be reached only within this assembly.
 */
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Live;
using FenleRel.Internal.Utils;

namespace FenleRel.Live
{
    internal class FirmwareUpdate
    {
        internal FirmwareUpdate(RemoteControlACS remote)
        {
            firmwareUpdateACS = remote.FirmwareUpdate;
        }

        /// <summary>
        /// Gets the current FW update status.
        /// </summary>
        /// <returns>
        /// The current FW update status.
        /// </returns>
        public int GetUpdateStatus()
        {
            return firmwareUpdateACS.GetUpdateStatus();
        }

        /// <summary>
        /// Gets the current FW update status.
        /// </summary>
        /// <returns>
        /// The current FW update status.
        /// </returns>
        public Task<int> GetUpdateStatusAsync()
        {
            return TaskWrapper.CreateTask<int>(firmwareUpdateACS.GetUpdateStatus);
        }

        internal Task UpdateFirmwareAsync(List<string> paths, Action onCompletion, Action<Exception> onError)
        {
            return TaskWrapper.CreateTask<List<string>>(firmwareUpdateACS.UpdateFirmwareAsync, paths);
        }

        internal Error UpdateFirmware(List<string> paths)
        {
            // Only this blocking installer wraps its native result in an Error; CancelUpdate and
            // RebootDeviceIntoMode hand back the raw ACS_Error.
            return new Error(this.firmwareUpdateACS.UpdateFirmware(paths));
        }


        internal Task CancelUpdateAsync()
        {
            return TaskWrapper.CreateTask(firmwareUpdateACS.CancelUpdate);
        }

        internal ACS_Error CancelUpdate()
        {
            return firmwareUpdateACS.CancelUpdate();
        }


        internal Task RebootDeviceIntoModeAsync(OperatingMode mode)
        {
            // The TaskWrapper type argument here is the type of the argument passed on, not a
            // result type.
            return TaskWrapper.CreateTask<OperatingMode>(firmwareUpdateACS.RebootDeviceIntoMode, mode);
        }

        internal ACS_Error RebootDeviceIntoMode(OperatingMode mode)
        {
            return firmwareUpdateACS.RebootDeviceIntoMode(mode);
        }

        private readonly FirmwareUpdateACS firmwareUpdateACS;
    }
}
