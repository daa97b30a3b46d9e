/*
 * Declares cdecl P/Invoke bindings into atlas_c_sdk.dll in two groups: thermal value formatting
 * and unit conversion, and SDK version queries. ThermalValue is passed and returned by value. The
 * functions that return nint hand back a raw native pointer, which nothing here marshals or
 * releases.
 */
using System.Runtime.InteropServices;
using FenleRel.Internal.ACSWrappers;

namespace FenleRel.Internal.DllImport.Tools
{
    internal static class ThermalValueImport
    {
        /// <summary>
        /// Returns a native pointer rather than a managed string, so the caller has to read it
        /// through Marshal.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern nint ACS_ThermalValue_format(ThermalValue value);

        /// <summary>
        /// The struct is passed by value, so each conversion returns a new ThermalValue and leaves
        /// the argument unchanged.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern ThermalValue ACS_ThermalValue_asCelsius(ThermalValue value);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern ThermalValue ACS_ThermalValue_asKelvin(ThermalValue value);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern ThermalValue ACS_ThermalValue_asFahrenheit(ThermalValue value);
    }

    internal static class VersionImport
    {
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int ACS_Version_getMajor();

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int ACS_Version_getMinor();

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int ACS_Version_getPatch();

        /// <summary>
        /// The version string and commit hash come back as raw pointers, unlike the integer major,
        /// minor and patch parts.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern nint ACS_Version_getString();

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern nint ACS_Version_getCommitHash();
    }
}
