/*
 * Error conditions where only Success has an explicit value, zero; the rest count up implicitly in
 * declaration order. Inserting a member shifts every later numeric value, while appending at the
 * end keeps them. Unknown sits near the end rather than at zero.
 */
namespace FenleRel.Internal.ACSWrappers
{
    public enum ErrorCondition
    {
        /// <summary>
        /// Zero means success, so a default ErrorCondition reads as Success.
        /// </summary>
        Success = 0,
        ConnectionTimeOut,
        InvalidLogin,
        InvalidIdentity,
        NotConnected,
        AlreadyStreaming,
        UnsupportedCameraType,
        PaletteNotSupportedForThisCamera,
        MaxRemoteMeasurementsReached,
        MeasurementLineOrientationChangeNotAllowed,
        RemoteMeasurementTypeNotSupported,
        CouldNotRender,
        Canceled,
        InterfaceNotSupported,
        AlreadyScanning,
        InvalidImage,
        PropertyNotSupported,
        ReadonlyProperty,
        PropertyNotSubscribable,
        AlreadySubscribed,
        MissingStorage,
        InvalidPropertyState,
        CannotSetWhileStreaming,
        InvalidIpFamily,
        TryAgain,
        InvalidHintFlag,
        FailedMemoryAlloc,
        HostNotFound,
        NameServerError,
        ImageWithoutFrames,      
        InvalidFileFormat,
        InvalidPixelFormat,
        InvalidPixelData,
        InternalError,
        Unknown,
        ConnectionRefused,
        CorruptFrame
    }
}
