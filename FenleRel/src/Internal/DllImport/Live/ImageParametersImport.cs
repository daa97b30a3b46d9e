/*
 * Declares native entry points in atlas_c_sdk.dll that each take a remote handle and return an
 * IntPtr handle for one image parameter. The parameters are reflected, atmospheric and external
 * optics temperature, emissivity, transmission, external optics transmission, distance and
 * relative humidity. No call here takes a parameter value; each one only hands back a handle.
 */
using System.Runtime.InteropServices;

namespace FenleRel.Internal.DllImport.Live;

internal static class ImageParametersImport
{
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Remote_ImageParameters_reflectedTemperature(IntPtr remote);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Remote_ImageParameters_atmosphericTemperature(IntPtr remote);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Remote_ImageParameters_externalOpticsTemperature(IntPtr remote);

    /// <summary>
    /// Emissivity and the two transmission entries are handles, like the temperatures; the managed
    /// signatures fix no unit or range for any of them.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Remote_ImageParameters_emissivity(IntPtr remote);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Remote_ImageParameters_transmission(IntPtr remote);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Remote_ImageParameters_externalOpticsTransmission(IntPtr remote);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Remote_ImageParameters_distance(IntPtr remote);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Remote_ImageParameters_relativeHumidity(IntPtr remote);
}
