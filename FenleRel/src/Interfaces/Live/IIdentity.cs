/*
 * Disposable camera identity: communication interface, device id string, and IP settings that may
 * be null.
 */
using System;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Live;
using FenleRel.Live;
namespace FenleRel.Interfaces.Live
{
    public interface IIdentity : IDisposable
    {
        CommunicationInterface CommunicationInterface();
        string DeviceId();
        IpSettings? IpSettings();
    }
}
