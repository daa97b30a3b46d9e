using System.Text.RegularExpressions;
using FenleRel.Interfaces.Live.RemoteControl;
using FenleRel.Live;
using SelraTra.Common.Camera.Enums;

namespace SelraTra.Common.Camera;

/// <summary>
/// A discovered camera and its connection. The constructor (called on the UI thread) returns at once
/// and connects in the background; Model, ConfKitVersion, Infrared and RemoteControl are set once
/// the connection succeeded.
/// </summary>
public class Device
{
    /// <summary>
    /// The connection of the latest Device: true once it is connected, false (or faulted) when it
    /// failed. What the connecting spinner waits for.
    /// </summary>
    public static Task<bool> LastConnection { get; private set; } = Task.FromResult(false);

    public string Id { get; }

    /// <summary>The camera's model name, e.g. "K65" (a KSeriesModels name for supported cameras).</summary>
    public string Model { get; private set; }

    /// <summary>The "major.minor" number of the camera's ConfKitName, e.g. "3.4" for "3.4.0".</summary>
    public string ConfKitVersion { get; private set; }

    public Infrared Infrared { get; private set; }

    public IRemoteControl RemoteControl { get; private set; }

    public FenleRel.Live.Camera Camera { get; } = new FenleRel.Live.Camera();

    public Device(DiscoveredCamera discoveredCamera)
    {
        Id = discoveredCamera.Identity.DeviceId();
        LastConnection = Task.Run(() => Connect(discoveredCamera.Identity));
    }

    private bool Connect(Identity identity)
    {
        if (Camera.Connect(identity).IsError() || Camera.GetRemoteControl() is not { } remoteControl)
        {
            return false;
        }
        CameraInformation information = remoteControl.GetCameraInformation();
        Model = information.ModelName;
        ConfKitVersion = Regex.Match(information.ConfKitName, @"\d+\.\d+").Value;
        Infrared = new Infrared(Model);
        RemoteControl = remoteControl;
        return true;
    }
}

/// <summary>The infrared side of a model; its family names the folder of its pictures.</summary>
public class Infrared
{
    public Family Family { get; }

    public Infrared(string model)
    {
        Family = model switch
        {
            nameof(KSeriesModels.K100) => Family.OEB,
            nameof(KSeriesModels.K55) or nameof(KSeriesModels.K85) => Family.IS,
            _ => Family.Ex
        };
    }
}
