/*
 * Remote control entry point: camera information in sync and Task form, plus seven get-only
 * sub-interfaces for battery, fire camera, focus, image parameters, scale, storage and system.
 */
using System.Threading.Tasks;
using FenleRel.Live;
using FenleRel.Interfaces.Live.FireCamera;
namespace FenleRel.Interfaces.Live.RemoteControl
{
    public interface IRemoteControl
    {
        CameraInformation GetCameraInformation();
        Task<CameraInformation> GetCameraInformationAsync();

        IBattery Battery { get; }
        IFireCameraControl FireCameraControl { get; }
        IFocus Focus { get; }
        IImageParameters ImageParameters { get; }
        IScale Scale { get; }
        IStorage Storage { get; }
        ISystem System { get; }
    }
}
