/*
 * Declares the native entry points in atlas_c_sdk.dll for creating, copying, releasing and
 * querying device identities. ACS_Identity_fromIpAddress and ACS_Identity_copy return identity
 * handles. A handle is passed to the getters for communication interface, addresses, device id,
 * DHCP and validity flags, and network adapter details, and it is released with ACS_Identity_free.
 * Getters that return IntPtr hand back native pointers that the calling code must read.
 */
using System.Runtime.InteropServices;

namespace FenleRel.Internal.DllImport.Live;

internal static class IdentityImport
{
    /// <summary>
    /// The byte array is pinned and passed as a pointer to its first element for the duration of
    /// the call. No length is passed, so the native side decides how many bytes it reads.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Identity_fromIpAddress(byte[] ipAddress);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Identity_copy(IntPtr identity);

    /// <summary>
    /// Releases the identity behind the handle; after this the handle must not be passed to any
    /// other Identity call.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Identity_free(IntPtr identity);

    /// <summary>
    /// The enum is marshaled as its underlying integer type, so the CommunicationInterface values
    /// must line up with the native ones.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    //returns CommunicationInterface enum
    internal static extern CommunicationInterface ACS_Identity_getCommunicationInterface(IntPtr identity);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Identity_getIpAddress(IntPtr identity);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Identity_getDeviceId(IntPtr identity);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Identity_hosttarget(IntPtr identity);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Identity_macAddress(IntPtr identity);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Identity_defaultGateway(IntPtr identity);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Identity_subnetMask(IntPtr identity);

    /// <summary>
    /// By default, bool results are marshaled as a 4-byte Win32 BOOL, where any nonzero value reads
    /// as true.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern bool ACS_Identity_isDhcpEnabled(IntPtr identity);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern bool ACS_Identity_isValid(IntPtr identity);

    /// <summary>
    /// The adapterInfo calls read network adapter details through the same identity handle.
    /// isWireless is the only one that returns a flag instead of a pointer.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Identity_adapterInfo_name(IntPtr identity);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern bool ACS_Identity_adapterInfo_isWireless(IntPtr identity);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Identity_adapterInfo_macAddress(IntPtr identity);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Identity_adapterInfo_ipAddress(IntPtr identity);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Identity_adapterInfo_mask(IntPtr identity);
}
