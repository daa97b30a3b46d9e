/*
 * Describes one device's identity and network adapter details, read through an IdentityACS that
 * this object owns and disposes. CommunicationInterface and DeviceId are fetched once and then
 * kept, while every other member asks the wrapper again on each call.
 */
using FenleRel.Interfaces.Live;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.Utils;

namespace FenleRel.Live;

public class Identity : DisposableObject, IIdentity
{
    internal readonly IdentityACS IdentityACS;
    
    private CommunicationInterface? communicationInterface;

    private string? deviceId;

    internal Identity(IdentityACS identity)
    {
        IdentityACS = identity;
    }

    /// <summary>
    /// The wrapper is disposed before the base cleanup runs, so any member called after disposal
    /// reaches an already disposed wrapper.
    /// </summary>
    protected override void DisposeUnmanagedResources()
    {
        IdentityACS.Dispose();
        base.DisposeUnmanagedResources();
    }

    public CommunicationInterface CommunicationInterface()
    {
        // The ??= operator stores the first result, so later calls return the kept value without
        // asking the wrapper again.
        return communicationInterface ??= IdentityACS.GetCommunicationInterface();
    }

    public string DeviceId()
    {
        return deviceId ??= IdentityACS.GetDeviceId();
    }

    public IpSettings? IpSettings()
    {
        string? ipAddress = IdentityACS.GetIpAddress();
        // A null or empty address gives null instead of an IpSettings with an empty IpAddress; the
        // result is not kept, so each call reads the wrapper afresh.
        return string.IsNullOrEmpty(ipAddress) ? null : new IpSettings { IpAddress = ipAddress };
    }

    public static Identity FromIp(string ip)
    {
        // The new Identity takes ownership of the wrapper built from the ip string and disposes it
        // along with itself.
        return new Identity(IdentityACS.FromIp(ip));
    }

    public string MacAddress()
    {
        return IdentityACS.MacAddress();
    }

    public string DefaultGateway()
    {
        return IdentityACS.DefaultGateway();
    }

    public string SubnetMask()
    {
        return IdentityACS.SubnetMask();
    }

    public bool IsDhcpEnabled()
    {
        return IdentityACS.IsDhcpEnabled();
    }

    public bool IsValid()
    {
        return IdentityACS.IsValid();
    }

    public string AdapterName()
    {
        return IdentityACS.AdapterName();
    }

    public bool IsAdapterWireless()
    {
        return IdentityACS.IsAdapterWireless();
    }

    public string AdapterMacAddress()
    {
        return IdentityACS.AdapterMacAddress();
    }

    public string AdapterIpAddress()
    {
        return IdentityACS.AdapterIpAddress();
    }

    public string AdapterMask()
    {
        return IdentityACS.AdapterMask();
    }
}
