/*
 * Reads a camera's information through a native remote-control handle and turns it into a managed
 * CameraInformation, either blocking or through callbacks. Both paths first fetch the camera
 * information property handle from the stored remote handle and then ask that property for its
 * value. The blocking path converts the returned handle at once, while the callback path hands
 * native code wrapped delegates that do the conversion inside the callback. Each method checks the
 * native error status after its native calls.
 */
using System;
using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Live;
using FenleRel.Internal.DllImport.Tools;
using FenleRel.Internal.Utils;
using FenleRel.Live;

namespace FenleRel.Internal.ACSWrappers.Live;

internal class LiveCameraInformationACS
{
    /// <summary>
    /// Remote-control handle given at construction; every property lookup starts from it.
    /// </summary>
    private readonly nint nativeRemoteControl;

    internal LiveCameraInformationACS(nint remote)
    {
        nativeRemoteControl = remote;
    }

    internal CameraInformation GetCameraInformation()
    {
        // Blocks until the native property returns a camera information handle, which is converted
        // before this method returns.
        var cameraInformation = PropertyImport.ACS_Property_CameraInformation_getSync(CameraInformationProperty());
        ErrorException.CheckExceptionStatus();
        return ToCameraInformation(cameraInformation);
    }


    /// <summary>
    /// Callback overload: the result or failure arrives later through onReceived or onError, and
    /// the status check below covers only starting the request.
    /// </summary>
    internal void GetCameraInformation(Action<CameraInformation> onReceived, Action<Exception> onError)
    {
        // Both wrapped delegates go through call.Keep and both handlers through call.Answer, which
        // ties them to this one PendingCall.
        var call = new PendingCall();
        PropertyImport.ACS_Property_CameraInformation_get(
            CameraInformationProperty(),
            call.Keep(wrapOnReceived(call.Answer(onReceived), call.Answer(onError))),
            call.Keep(PropertyACS.wrapOnError(call.Answer(onError))),
            PropertyACS.NoContext);

        ErrorException.CheckExceptionStatus();
    }

    /// <summary>
    /// The second callback argument is the native context value; it is ignored here.
    /// </summary>
    internal static PropertyACS.ACS_Property_CameraInformation_OnReceived wrapOnReceived(
        Action<CameraInformation> onReceived, Action<Exception> onError)
    {
        return (cameraInfo, _) =>
        {
            // Conversion runs inside the native callback, so the camera information handle is read
            // before the callback returns. A getter's error goes to onError, not into native code.
            CameraInformation cameraInformation;
            try
            {
                cameraInformation = ToCameraInformation(cameraInfo);
            }
            catch (ErrorException e)
            {
                onError(e);
                return;
            }
            onReceived(cameraInformation);
        };
    }

    /// <summary>
    /// The string fields go through CStringMarshaler, and the two resolution fields are taken as
    /// the getters return them.
    /// </summary>
    private static CameraInformation ToCameraInformation(nint cameraInfo)
    {
        var cameraInformation = new CameraInformation
        {
            Name = CStringMarshaler.ToString(LiveCameraInformationImport.ACS_Remote_CameraInformation_getName(cameraInfo)),
            DisplayName = CStringMarshaler.ToString(LiveCameraInformationImport.ACS_Remote_CameraInformation_getDisplayName(cameraInfo)),
            Description = CStringMarshaler.ToString(LiveCameraInformationImport.ACS_Remote_CameraInformation_getDescription(cameraInfo)),
            SerialNumber = CStringMarshaler.ToString(LiveCameraInformationImport.ACS_Remote_CameraInformation_getSerialNumber(cameraInfo)),
            OsImageKitName = CStringMarshaler.ToString(LiveCameraInformationImport.ACS_Remote_CameraInformation_getOsImageKitName(cameraInfo)),
            SwCombinationVersion = CStringMarshaler.ToString(LiveCameraInformationImport.ACS_Remote_CameraInformation_getSwCombinationVersion(cameraInfo)),
            Article = CStringMarshaler.ToString(LiveCameraInformationImport.ACS_Remote_CameraInformation_getArticle(cameraInfo)),
            Date = CStringMarshaler.ToString(LiveCameraInformationImport.ACS_Remote_CameraInformation_getDate(cameraInfo)),
            FirmwareRevision = CStringMarshaler.ToString(LiveCameraInformationImport.ACS_Remote_CameraInformation_getFirmwareRevision(cameraInfo)),
            ConfKitName = CStringMarshaler.ToString(LiveCameraInformationImport.ACS_Remote_CameraInformation_getConfKitName(cameraInfo)),
            ModelName = CStringMarshaler.ToString(LiveCameraInformationImport.ACS_Remote_CameraInformation_getModelName(cameraInfo)),
            HwType = CStringMarshaler.ToString(LiveCameraInformationImport.ACS_Remote_CameraInformation_getHwType(cameraInfo)),
            ResolutionWidth = LiveCameraInformationImport.ACS_Remote_CameraInformation_getResolutionWidth(cameraInfo),
            ResolutionHeight = LiveCameraInformationImport.ACS_Remote_CameraInformation_getResolutionHeight(cameraInfo)
        };

        // Status is checked once, after all fourteen getters, so an error from any getter surfaces
        // here rather than at the getter that caused it.
        ErrorException.CheckExceptionStatus();
        return cameraInformation;
    }

    /// <summary>
    /// Called for each request, so the property handle is fetched again each time rather than
    /// cached.
    /// </summary>
    private nint CameraInformationProperty()
    {
        var cameraInformationProperty = LiveCameraInformationImport.ACS_Remote_cameraInformation(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();
        return cameraInformationProperty;
    }
}
