/*
 * Exception for a camera reply that was not valid; it always reports one fixed text.
 */
using FenleRel.Internal.ACSWrappers;

namespace FenleRel.Exceptions;

public class CameraOperationFailedException : Exception
{
    public CameraOperationFailedException()
    {
    }

    public CameraOperationFailedException(string message) : base(message)
    {
    }

    /// <summary>
    /// A message passed to the constructor is kept by the base Exception but is not what this
    /// property returns.
    /// </summary>
    public override string Message => "Reply from camera was not valid";
}
