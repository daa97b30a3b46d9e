/*
 * Camera connection contract: Connect returns an Error, Authenticate takes certificate file
 * details and an optional timeout that defaults to null. A camera hands out its remote control and
 * importer, and the Disconnected event reports loss of the connection.
 */
using System;
using FenleRel.Import;
using FenleRel.Interfaces.Live.FireCamera;
using FenleRel.Interfaces.Live.RemoteControl;
using FenleRel.Live;
using FenleRel.Live.FireCamera;
namespace FenleRel.Interfaces.Live
{
    public interface ICamera
    {
        Error Connect(Identity identity);
        FenleRel.Internal.ACSWrappers.AuthenticationResponse Authenticate(Identity identity, string certificatePath, string certificateBaseName, string commonName, TimeSpan? timeout = null);
        void Disconnect();
        bool IsConnected();

        event EventHandler<DisconnectedEventArgs> Disconnected;

        IRemoteControl GetRemoteControl();

        Importer GetImporter();
    }
}
