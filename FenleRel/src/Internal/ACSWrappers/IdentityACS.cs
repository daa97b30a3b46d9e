/*
 * Wraps a native network identity handle and reads its properties: IP, device id, MAC, gateway,
 * subnet mask, DHCP and validity flags, and the details of the network adapter. Instances come
 * only from the two static factories, which either build an identity from an IP string or copy an
 * existing native one. Every accessor follows the same steps: call the native getter with the
 * stored handle, then run ErrorException.CheckExceptionStatus so that a native failure becomes an
 * exception before a value is returned. The handle is freed when the object is disposed.
 */
using System;
using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Live;
using FenleRel.Internal.Utils;

namespace FenleRel.Internal.ACSWrappers;

internal class IdentityACS : DisposableObject
{
    /// <summary>
    /// Owned by this wrapper and freed in DisposeUnmanagedResources, so it must not be used after
    /// disposal.
    /// </summary>
    internal readonly IntPtr NativeIdentity;
    /// <summary>
    /// Private by default, so every instance holds a handle returned by a native allocation or copy
    /// call.
    /// </summary>
    IdentityACS(IntPtr identity)
    {
        NativeIdentity = identity;
    }

    internal static IdentityACS FromIp(string ipAddress)
    {
        // The IP text is marshaled to a UTF-8 C string first; if the status check below throws,
        // the wrapper built here is never returned to the caller.
        var identity = new IdentityACS(IdentityImport.ACS_Identity_fromIpAddress(CStringMarshaler.ToUtf8CString(ipAddress)));
        ErrorException.CheckExceptionStatus();
        return identity;
    }

    protected override void DisposeUnmanagedResources()
    {
        IdentityImport.ACS_Identity_free(NativeIdentity);
        base.DisposeUnmanagedResources();
    }

    /// <summary>
    /// Wraps the handle returned by the native copy call, not the pointer passed in, so disposal
    /// frees that returned handle and never the argument.
    /// </summary>
    internal static IdentityACS FromIdentityCopy(IntPtr identity)
    {
        var identityACS = new IdentityACS(IdentityImport.ACS_Identity_copy(identity));
        ErrorException.CheckExceptionStatus();
        return identityACS;
    }

    internal CommunicationInterface GetCommunicationInterface()
    {
        CommunicationInterface commInterface = IdentityImport.ACS_Identity_getCommunicationInterface(NativeIdentity);
        ErrorException.CheckExceptionStatus();
        return commInterface;
    }

    internal string GetIpAddress()
    {
        // The native string is converted before the status check, so an error is still thrown even
        // when conversion produced some text.
        string address = CStringMarshaler.ToString(IdentityImport.ACS_Identity_getIpAddress(NativeIdentity));
        ErrorException.CheckExceptionStatus();
        return address;
    }

    internal string GetDeviceId()
    {
        string id = CStringMarshaler.ToString(IdentityImport.ACS_Identity_getDeviceId(NativeIdentity));
        ErrorException.CheckExceptionStatus();
        return id;
    }

    internal string MacAddress()
    {
        string address = CStringMarshaler.ToString(IdentityImport.ACS_Identity_macAddress(NativeIdentity));
        ErrorException.CheckExceptionStatus();
        return address;
    }

    internal string DefaultGateway()
    {
        string address = CStringMarshaler.ToString(IdentityImport.ACS_Identity_defaultGateway(NativeIdentity));
        ErrorException.CheckExceptionStatus();
        return address;
    }

    internal string SubnetMask()
    {
        string address = CStringMarshaler.ToString(IdentityImport.ACS_Identity_subnetMask(NativeIdentity));
        ErrorException.CheckExceptionStatus();
        return address;
    }

    internal bool IsDhcpEnabled()
    {
        bool res = IdentityImport.ACS_Identity_isDhcpEnabled(NativeIdentity);
        ErrorException.CheckExceptionStatus();
        return res;
    }

    internal bool IsValid()
    {
        bool res = IdentityImport.ACS_Identity_isValid(NativeIdentity);
        ErrorException.CheckExceptionStatus();
        return res;
    }

    /// <summary>
    /// The adapter accessors read from the same identity handle; no separate adapter object is
    /// allocated or freed.
    /// </summary>
    internal string AdapterName()
    {
        string name = CStringMarshaler.ToString(IdentityImport.ACS_Identity_adapterInfo_name(NativeIdentity));
        ErrorException.CheckExceptionStatus();
        return name;
    }

    internal bool IsAdapterWireless()
    {
        bool res = IdentityImport.ACS_Identity_adapterInfo_isWireless(NativeIdentity);
        ErrorException.CheckExceptionStatus();
        return res;
    }

    internal string AdapterMacAddress()
    {
        string address = CStringMarshaler.ToString(IdentityImport.ACS_Identity_adapterInfo_macAddress(NativeIdentity));
        ErrorException.CheckExceptionStatus();
        return address;
    }

    internal string AdapterIpAddress()
    {
        string address = CStringMarshaler.ToString(IdentityImport.ACS_Identity_adapterInfo_ipAddress(NativeIdentity));
        ErrorException.CheckExceptionStatus();
        return address;
    }

    internal string AdapterMask()
    {
        string address = CStringMarshaler.ToString(IdentityImport.ACS_Identity_adapterInfo_mask(NativeIdentity));
        ErrorException.CheckExceptionStatus();
        return address;
    }

}
