/*
 * Reads a remote device's battery percentage through a native property handle, either blocking or
 * with callbacks. Each read first asks native code for the property handle and checks the native
 * error status, then hands the handle to PropertyACS.
 */
using System;
using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Live;

namespace FenleRel.Internal.ACSWrappers.Live
{
    public class BatteryACS
    {
        private readonly nint nativeRemoteControl;

        internal BatteryACS(nint remote)
        {
            nativeRemoteControl = remote;
        }

        internal int GetBatteryPercentage()
        {
            var percentage = PropertyACS.GetIntSync(BatteryPercentageProperty());
            ErrorException.CheckExceptionStatus();
            return percentage;
        }
        
        /// <summary>
        /// Returns once the request is issued; the percentage reaches onReceived unchanged because
        /// the identity adapter is used.
        /// </summary>
        internal void GetBatteryPercentage(Action<int> onReceived, Action<Exception> onError)
        {
            PropertyACS.GetIntAsync<int>(BatteryPercentageProperty(), onReceived, onError, PropertyACS.IdentityAdapter);
        
            ErrorException.CheckExceptionStatus();
        }

        private nint BatteryPercentageProperty()
        {
            var value = BatteryImport.ACS_Remote_Battery_percentage(nativeRemoteControl);
            ErrorException.CheckExceptionStatus();
            return value;
        }
    }
}
