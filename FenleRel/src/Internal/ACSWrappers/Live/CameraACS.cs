/*
 * Owns a native camera object for its whole lifetime: it is allocated in the constructor and freed
 * on disposal. Through it, callers connect, authenticate and obtain the remote-control handle,
 * importer, exporter and streams. Each native call is followed by a status check before its result
 * is returned. Disconnect notices from native code arrive through one static callback and are
 * republished on the static Disconnected event, which every instance shares.
 */
using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Live;
using FenleRel.Internal.Utils;
using FenleRel.Internal.ACSWrappers;

namespace FenleRel.Internal.ACSWrappers.Live;

internal class CameraACS : DisposableObject
{
    private readonly nint nativeCamera;

    internal CameraACS()
    {
        nativeCamera = CameraImport.ACS_Camera_alloc();
        ErrorException.CheckExceptionStatus();
    }

    /// <summary>
    /// Frees the native camera before the base class runs its own cleanup, so the handle must not
    /// be used after this.
    /// </summary>
    protected override void DisposeUnmanagedResources()
    {
        CameraImport.ACS_Camera_free(nativeCamera);
        base.DisposeUnmanagedResources();
    }

    /// <summary>
    /// Registers OnDisconnectedAction with the connection and passes the other pointer arguments as
    /// zero. The connect outcome comes back as an ErrorACS value for the caller to inspect.
    /// </summary>
    internal ErrorACS Connect(IdentityACS identity)
    {
        var result = new ErrorACS(CameraImport.ACS_Camera_connect(
            nativeCamera,
            identity.NativeIdentity,
            IntPtr.Zero,
            OnDisconnectedAction,
            IntPtr.Zero,
            IntPtr.Zero
        ));

        ErrorException.CheckExceptionStatus();

        return result;
    }

    internal void Disconnect()
    {
        CameraImport.ACS_Camera_disconnect(nativeCamera);
        ErrorException.CheckExceptionStatus();
    }

    internal bool IsConnected()
    {
        bool isConnected = CameraImport.ACS_Camera_isConnected(nativeCamera);
        ErrorException.CheckExceptionStatus();

        return isConnected;
    }

    /// <summary>
    /// Returns the raw remote-control handle of the kind taken by the CalibrationACS,
    /// FirmwareUpdateACS and FusionACS constructors.
    /// </summary>
    internal IntPtr GetRemoteControl()
    {
        nint nativeRemoteControl = CameraImport.ACS_Camera_getRemoteControl(nativeCamera);
        ErrorException.CheckExceptionStatus();

        return nativeRemoteControl;
    }

    internal ImporterACS GetImporter()
    {
        var nativeImporter = CameraImport.ACS_Camera_getImporter(nativeCamera);
        var importer = new ImporterACS(nativeImporter);
        ErrorException.CheckExceptionStatus();

        return importer;
    }

    internal ExporterACS GetExporter()
    {
        var nativeExporter = CameraImport.ACS_Camera_getExporter(nativeCamera);
        var exporter = new ExporterACS(nativeExporter);
        ErrorException.CheckExceptionStatus();

        return exporter;
    }

    internal int GetStreamCount()
    {
        int returnCount = (int)CameraImport.ACS_Camera_getStreamCount(nativeCamera);
        ErrorException.CheckExceptionStatus();

        return returnCount;
    }

    /// <summary>
    /// Expects an index from 0 to GetStreamCount() - 1, which is converted to UIntPtr for the
    /// native call.
    /// </summary>
    internal StreamACS GetStream(int index)
    {
        var nativeStream = CameraImport.ACS_Camera_getStream(nativeCamera, (UIntPtr)index);
        var stream = new StreamACS(nativeStream);
        ErrorException.CheckExceptionStatus();

        return stream;
    }

    /// <summary>
    /// Converts the three strings to UTF-8 C strings and the timeout to whole milliseconds,
    /// dropping any fraction: a 2.5 s timeout becomes 2500, and 0.9 ms becomes 0.
    /// </summary>
    internal AuthenticationResponse Authenticate(IdentityACS identity, TimeSpan timeout, string certificatePath, string baseName, string commonName)
    {
        var certificatePathBytes = CStringMarshaler.ToUtf8CString(certificatePath);
        var baseNameBytes = CStringMarshaler.ToUtf8CString(baseName);
        var commonNameBytes = CStringMarshaler.ToUtf8CString(commonName);

        AuthenticationResponse response = CameraImport.ACS_Camera_authenticate(nativeCamera, identity.NativeIdentity, certificatePathBytes, baseNameBytes, commonNameBytes, (int)timeout.TotalMilliseconds);
        ErrorException.CheckExceptionStatus();

        return response;
    }

    /// <summary>
    /// A callback that is received whenever the camera is disconnected.
    /// </summary>
    public static event EventHandler<DisconnectedEventArgs>? Disconnected;

    // Native code keeps the disconnect callback for as long as the connection lasts, so it is built
    // once and stays referenced here.
    private static readonly CameraImport.ACS_OnDisconnected OnDisconnectedAction = GetOnDisconnected();

    private static CameraImport.ACS_OnDisconnected GetOnDisconnected()
    {
        // The second callback argument is ignored. The sender is null because the event is static,
        // and the native error is wrapped twice, first as ErrorACS and then as Error.
        return (ACS_Error err, IntPtr _) =>
        {
            Disconnected?.Invoke(null, new DisconnectedEventArgs()
            {
                Error = new Error(new ErrorACS(err))
            });
        };
    }
}
