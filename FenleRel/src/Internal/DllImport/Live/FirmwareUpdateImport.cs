/*
 * Declares native entry points for a remote device's firmware operations: reading update status,
 * installing firmware from file paths, cancelling an update and rebooting into a mode. Each
 * operation comes as a pair: an _execute call that returns at once and reports through completion
 * and error callbacks with an opaque context pointer, and an _executeSync call that blocks and
 * returns an ACS_Error.
 */
using FenleRel.Internal.ACSWrappers;
using System;
using System.Runtime.InteropServices;

namespace FenleRel.Internal.DllImport.Live
{
    internal class FirmwareUpdateImport
    {
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern IntPtr ACS_Remote_FirmwareUpdate_updateStatus(IntPtr remote);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern void ACS_Remote_FirmwareUpdate_updateFirmware_execute(IntPtr remote, [In] string[] paths, UIntPtr pathCount, PropertyACS.ACS_OnCompletion onCompletion, PropertyACS.ACS_OnError onError, IntPtr context);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern ACS_Error ACS_Remote_FirmwareUpdate_updateFirmware_executeSync(IntPtr remote, [In] string[] paths, UIntPtr pathCount);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern void ACS_Remote_FirmwareUpdate_cancelUpdate_execute(IntPtr remote, PropertyACS.ACS_OnCompletion onCompletion, PropertyACS.ACS_OnError onError, IntPtr context);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern ACS_Error ACS_Remote_FirmwareUpdate_cancelUpdate_executeSync(IntPtr remote);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern void ACS_Remote_FirmwareUpdate_rebootDeviceIntoMode_execute(IntPtr remote, int mode, PropertyACS.ACS_OnCompletion onCompletion, PropertyACS.ACS_OnError onError, IntPtr context);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern ACS_Error ACS_Remote_FirmwareUpdate_rebootDeviceIntoMode_executeSync(IntPtr remote, int mode);
    }
}
