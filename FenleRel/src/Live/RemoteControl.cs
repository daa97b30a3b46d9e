/*
 * Turns a native remote control handle into a set of typed control groups that all share one
 * RemoteControlACS. The constructor creates the wrapper first, then builds the battery, fire
 * camera, focus, image parameter, storage, system and scale objects from it. The properties are
 * set only in the constructor. Camera information is read through the wrapper's
 * LiveCameraInformation.
 */
using FenleRel.Interfaces.Live;
using FenleRel.Interfaces.Live.FireCamera;
using FenleRel.Interfaces.Live.RemoteControl;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Live.FireCamera;
using FenleRel.Internal.Utils;

namespace FenleRel.Live;

public class RemoteControl : IRemoteControl
{
    private readonly RemoteControlACS remoteControlACS;

    internal RemoteControl(Camera parent, nint remote)
    {
        remoteControlACS = new RemoteControlACS(remote);

        Battery = new Battery(remoteControlACS);
        // This is the only group that also receives the parent Camera.
        FireCameraControl = new FireCameraControl(parent, remoteControlACS);
        Focus = new Focus(remoteControlACS);
        ImageParameters = new ImageParameters(remoteControlACS);
        Storage = new Storage(remoteControlACS);
        System = new System(remoteControlACS);
        Scale = new Scale(remoteControlACS);
    }
    
    public IBattery Battery { get; }

    public IFireCameraControl FireCameraControl { get; }

    public IFocus Focus { get; }

    public IImageParameters ImageParameters { get; }

    public IScale Scale { get; }

    public IStorage Storage { get; }

    public ISystem System { get; }

    public CameraInformation GetCameraInformation()
    {
        return remoteControlACS.LiveCameraInformation.GetCameraInformation();
    }

    public Task<CameraInformation> GetCameraInformationAsync()
    {
        return TaskWrapper.CreateTask<CameraInformation>(remoteControlACS.LiveCameraInformation.GetCameraInformation);
    }
}
