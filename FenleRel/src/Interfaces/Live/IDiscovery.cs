/*
 * Disposable discovery contract: Scan over the given communication interfaces, Stop it or poll
 * IsScanning, and receive camera found, lost, error and finished events.
 */
using System;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Live;
using FenleRel.Live;
namespace FenleRel.Interfaces.Live
{
    public interface IDiscovery : IDisposable
    {
        void Scan(CommunicationInterface interfaces);
        void Stop();
        bool IsScanning();

        event EventHandler<CameraFoundEventArgs> CameraFound;
        event EventHandler<CameraLostEventArgs> CameraLost;
        event EventHandler<DiscoveryErrorEventArgs> DiscoveryError;
        event EventHandler<DiscoveryFinishedEventArgs> DiscoveryFinished;
    }
}
