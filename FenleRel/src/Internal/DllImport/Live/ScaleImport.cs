/*
 * Declares native getters for a remote device's temperature scale: auto-adjust, minimum, maximum,
 * range and active state. Each takes only the remote pointer and returns an opaque native pointer
 * that must be read through other calls.
 */
using System;
using System.Runtime.InteropServices;

namespace FenleRel.Internal.DllImport.Live
{
    internal class ScaleImport
    {
        /// <summary>
        /// No string is passed in this class, so CharSet.Unicode has no effect on these calls.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern IntPtr ACS_Remote_Scale_autoAdjust(IntPtr remote);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern IntPtr ACS_Remote_Scale_min(IntPtr remote);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern IntPtr ACS_Remote_Scale_max(IntPtr remote);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern IntPtr ACS_Remote_Scale_range(IntPtr remote);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern IntPtr ACS_Remote_Scale_active(IntPtr remote);

    }
}
