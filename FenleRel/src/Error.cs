using FenleRel.Internal.ACSWrappers;

namespace FenleRel
{
    /// <summary>
    /// Class that represents an error.
    /// </summary>
    public class Error
    {
        /// <summary>
        /// Returns a textual representation of the error.
        /// <returns>The error message string.</returns>
        /// </summary>
        public string GetErrorMessage()
        {
            return error.GetErrorMessage();
        }

        /// <summary>
        /// Check whether or not this Error instance represents an actual error or if no error occurred.
        /// <returns>True if the Error instance is valid and represents an actual error, false otherwise.</returns>
        /// </summary>
        public bool IsError()
        {
            return error.IsError();
        }

        /// <summary>
        /// Internal so that Error instances only come from the native layer and are never built
        /// from user values.
        /// </summary>
        internal Error(ErrorACS err)
        {
            this.error = err;
        }

        private readonly ErrorACS error;

        /// <summary>
        /// Read straight from the wrapped native error on every access; nothing is cached here.
        /// </summary>
        public ErrorCondition GetErrorCondition => this.error.GetErrorCondition;

        /// <summary>
        /// Returns a textual representation of the last error that occurred.
        /// </summary>
        /// <returns>The error message string of the last error.
        /// </returns>
        public static string GetLastErrorMessage()
        {
            return ErrorACS.GetLastErrorMessage();
        }

        /// <summary>
        /// Returns the last error that occurred.
        /// </summary>
        /// <returns>Copy of the last occurred error or an invalid instance if no error occurred.</returns>
        public static Error GetLastError()
        {
            // Wraps a fresh object around the native last error; a valid Error is returned even
            // when IsError() is false.
            return new Error(ErrorACS.GetLastError());
        }

        /// <summary>
        /// Returns the last error code that occurred.
        /// </summary>
        /// <returns>The last error code is returned (see ACS_Error). If no error occurred ACS_Error.ACS_ERROR_SUCCESS
        /// is returned.
        /// </returns>
        public static int GetLastErrorCode()
        {
            return ErrorACS.GetLastErrorCode();
        }
    }
}
