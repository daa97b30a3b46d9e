using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.Utils;
using FenleRel.Internal.ACSWrappers.Live;

namespace FenleRel.Live
{
    public class Calibration
    {
        internal Calibration(RemoteControlACS remote)
        {
            // Bound to one remote control; every getter and setter is a live query to that camera.
            calibrationACS = remote.Calibration;
        }

        /// <summary>
        /// Gets the current NUC state. This function provides information if the NUC event is currently in a state
        /// that does not allow the scheduled action to take place.
        /// </summary>
        /// <return>
        ///  Current NUC event status
        /// </return>
        public int GetNucState()
        {
            return calibrationACS.GetNucState();
        }

        /// <summary>
        ///  Gets the current NUC state. This func provides information if the NUC event (shutter calibration) is currently in a state
        ///  that does not allow the scheduled action to take place.
        /// </summary>
        /// <returns>
        ///  Current NUC event status
        /// </returns>
        public Task<int> GetAsync()
        {
            // Async form of GetNucState despite the shorter name; it runs the same native query
            // through TaskWrapper.
            return TaskWrapper.CreateTask<int>(calibrationACS.GetNucState);
        }

        /// <summary>
        ///  Gets the shutter current state. This func provides information about the current state of the shutter
        ///  and its transitional state if the shutter is currently changing its state.
        /// </summary>
        /// <returns>
        ///  Current shutter status
        /// </returns>
        public int GetShutterState()
        {
            return calibrationACS.GetShutterState();
        }

        /// <summary>
        ///  Gets the shutter current state. This func provides information about the current state of the shutter
        ///  and its transitional state if the shutter is currently changing its state.
        /// </summary>
        /// <returns>
        ///  Current shutter status
        /// </returns>
        public Task<int> GetShutterStateAsync()
        {
            return TaskWrapper.CreateTask<int>(calibrationACS.GetShutterState);
        }

        /// <summary>
        ///  Gets the time in seconds between shutter NUC calibrations.
        /// </summary>
        /// <returns>
        ///  NUC calibration beat time in seconds
        /// </returns>
        public int GetNucInterval()
        {
            return calibrationACS.GetNucInterval();
        }

        /// <summary>
        ///  Gets the time in seconds between shutter NUC calibrations.
        /// </summary>
        /// <returns>
        ///  NUC calibration beat time in seconds
        /// </returns>
        public Task<int> GetNucIntervalAsync()
        {
            return TaskWrapper.CreateTask<int>(calibrationACS.GetNucInterval);
        }

        /// <summary>
        ///  Sets the time in seconds between shutter NUC calibrations.
        /// </summary>
        public void SetNucInterval(int newValue)
        {
            calibrationACS.SetNucInterval(newValue);
        }

        public Task SetNucIntervalAsync(int newValue)
        {
            return TaskWrapper.CreateTask<int>(calibrationACS.SetNucInterval, newValue);
        }

        private readonly CalibrationACS calibrationACS;
    }
}
