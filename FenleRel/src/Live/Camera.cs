/*
 * Wraps one native camera connection. Connecting, authenticating, disconnecting and state queries
 * go straight to the held CameraACS, while remote control, importers, exporters and streams come
 * back as new wrapper objects around native handles. Disconnect notifications arrive through a
 * static CameraACS event and are raised again on this instance's own Disconnected event.
 */
using FenleRel.Live.FireCamera;
using FenleRel.Interfaces.Live;
using FenleRel.Interfaces.Live.FireCamera;
using FenleRel.Interfaces.Live.RemoteControl;
using FenleRel.Internal.ACSWrappers.Live;
using FenleRel.Internal.ACSWrappers;

namespace FenleRel.Live
{
    public class Camera : ICamera
    {
        private readonly CameraACS cameraACS = new CameraACS();


        public Camera()
        {
            // Subscribes to a static event, which keeps this instance alive; Disconnect releases
            // it and Connect subscribes again.
            CameraACS.Disconnected += OnDisconnected;
        }

        public Error Connect(Identity identity)
        {
            // Removing before adding keeps at most one registration for this instance, whether it
            // was still subscribed from the constructor or had been released by Disconnect.
            CameraACS.Disconnected -= OnDisconnected;
            CameraACS.Disconnected += OnDisconnected;
            return new Error(cameraACS.Connect(identity.IdentityACS));
        }

        public AuthenticationResponse Authenticate(Identity identity, string certificatePath,
            string certificateBaseName, string commonName, TimeSpan? timeout = null)
        {
            // A null timeout becomes zero seconds before it reaches the native call.
            return cameraACS.Authenticate(identity.IdentityACS, timeout ?? TimeSpan.FromSeconds(0), certificatePath,
                certificateBaseName, commonName);
        }

        public void Disconnect()
        {
            cameraACS.Disconnect();
            CameraACS.Disconnected -= OnDisconnected;
        }

        public bool IsConnected()
        {
            return cameraACS.IsConnected();
        }

        public IRemoteControl? GetRemoteControl()
        {
            var nativeRemoteControl = cameraACS.GetRemoteControl();
            // A zero native handle yields null instead of a wrapper.
            if (nativeRemoteControl == IntPtr.Zero) return null;

            return new RemoteControl(this, nativeRemoteControl);
        }

        public Import.Importer GetImporter()
        {
            return new Import.Importer(cameraACS.GetImporter());
        }

        public event EventHandler<DisconnectedEventArgs>? Disconnected;

        public int GetStreamCount()
        {
            return cameraACS.GetStreamCount();
        }

        public IStream GetStream(int index)
        {
            return new Stream(cameraACS.GetStream(index));
        }

        internal IFireCameraImporter GetFireCameraImporter()
        {
            return new FireCameraImporter(cameraACS.GetImporter());
        }

        internal IFireCameraExporter GetFireCameraExporter()
        {
            return new FireCameraExporter(cameraACS.GetExporter());
        }

        private void OnDisconnected(object? sender, DisconnectedEventArgs args)
        {
            // The sender is not checked, so every subscribed Camera raises each notification of
            // the static event again; it passes a null sender and copies only the Error.
            Disconnected?.Invoke(null, new DisconnectedEventArgs()
            {
                Error = args.Error,
            });
        }
    }
}
