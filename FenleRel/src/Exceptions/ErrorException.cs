/*
 * Turns the last recorded error into an exception: CheckExceptionStatus reads it and throws an
 * ErrorException carrying that Error when IsError reports one.
 */
using FenleRel.Internal.ACSWrappers;

namespace FenleRel.Exceptions;

public class ErrorException : Exception
{
    public Error Error { get; init; }

    public ErrorException(Error err)
    {
        Error = err;
    }

    /// <summary>
    /// The text is fetched from ErrorACS when this is called; it is not derived from the Error
    /// property.
    /// </summary>
    public string? GetMessage()
    {
        return ErrorACS.GetLastErrorMessage();
    }

    public static void CheckExceptionStatus()
    {
        Error error = Error.GetLastError();
        if (error.IsError())
        {
            throw new ErrorException(error);
        }
    }
}
