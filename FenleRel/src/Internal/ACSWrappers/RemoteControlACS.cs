/*
 * Groups the feature wrappers of one remote control connection. The constructor builds each of the
 * twelve wrappers from the same native handle, and each is exposed as a read-only property. None
 * of them owns the handle and this class does not free it, so the handle must outlive this object.
 */
using FenleRel.Internal.ACSWrappers.FireCamera;
using FenleRel.Internal.ACSWrappers.Live;

namespace FenleRel.Internal.ACSWrappers;

internal class RemoteControlACS
{
    /// <summary>
    /// All wrappers are created eagerly here, so each property returns the same instance for the
    /// life of this object.
    /// </summary>
    internal RemoteControlACS(nint nativeRemoteControl)
    {
        Battery = new BatteryACS(nativeRemoteControl);
        Calibration = new CalibrationACS(nativeRemoteControl);
        LiveCameraInformation = new LiveCameraInformationACS(nativeRemoteControl);
        FirmwareUpdate = new FirmwareUpdateACS(nativeRemoteControl);
        Fusion = new FusionACS(nativeRemoteControl);
        Focus = new FocusACS(nativeRemoteControl);
        Scale = new ScaleACS(nativeRemoteControl);
        Storage = new StorageACS(nativeRemoteControl);
        System = new SystemACS(nativeRemoteControl);
        ImageParameters = new ImageParametersACS(nativeRemoteControl);
        RemoteMeasurement = new RemoteMeasurementACS(nativeRemoteControl);
        FireCameraControl = new FireCameraControlACS(nativeRemoteControl);
    }

    internal FirmwareUpdateACS FirmwareUpdate { get; }

    internal FocusACS Focus { get; }

    internal FusionACS Fusion { get; }

    internal BatteryACS Battery { get; }

    internal CalibrationACS Calibration { get; }

    internal ScaleACS Scale { get; }

    internal SystemACS System { get; }

    internal StorageACS Storage { get; }

    internal ImageParametersACS ImageParameters { get; }

    internal LiveCameraInformationACS LiveCameraInformation { get; }

    internal RemoteMeasurementACS RemoteMeasurement { get; }

    internal FireCameraControlACS FireCameraControl { get; }
}
