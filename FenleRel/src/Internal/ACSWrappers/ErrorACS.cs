using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Tools;
using FenleRel.Internal.Utils;
using System;
using System.Runtime.InteropServices.Marshalling;
using System.Text;

namespace FenleRel.Internal.ACSWrappers
{
    /// <summary>
    /// Represents a wrapper of the native ACS_Error that exposes managed-type methods for usage in C#.
    /// </summary>
    internal class ErrorACS
    {
        /// <summary>
        /// Holds the native error struct by value, so this class has nothing to free.
        /// </summary>
        private readonly ACS_Error nativeError;

        /// <summary>
        /// Constructor which takes a ACS_Error object. This ACS_Error is expected to be created using a call to a <c>dllimport</c> function 
        /// </summary>
        /// <param name="error">the ACS_Error.</param>
        internal ErrorACS( ACS_Error error )
        {
            nativeError = error;
        }

        /// <summary>
        /// Gets the error state
        /// </summary>
        internal Boolean IsError() => nativeError.code != 0;

        /// <summary>
        /// Gets the error message for this error. For debugging purposes only
        /// </summary>
        /// <returns>the error message</returns>
        internal String GetErrorMessage()
        {
            // The native message string is released by GetString after it is read.
            var res= PropertyACS.GetString( CommonImport.ACS_getErrorMessage( nativeError ),true );
            ErrorException.CheckExceptionStatus();
            return res;
        }

        /// <summary>
        /// Return a coarse-grained classification for this error
        /// </summary>
        internal ErrorCondition GetErrorCondition => (ErrorCondition)CommonImport.ACS_getErrorCondition( nativeError );

        /// <summary>
        /// Gets the last error message for debugging purposes only
        /// </summary>
        /// <returns>the error message</returns>
        internal static string GetLastErrorMessage()
        {
            // The last native error is fetched and its message read in one step.
            var res= PropertyACS.GetString( CommonImport.ACS_getErrorMessage( CommonImport.ACS_getLastError() ) ,true);
            ErrorException.CheckExceptionStatus();
            return res;
        }


        /// <summary>
        /// <c>Gets</c> the last error that occurred
        /// </summary>
        /// <returns> a wrapper of the last error</returns>
        internal static ErrorACS GetLastError()
        {
            // Returns a snapshot, so later native calls do not change this wrapper.
            return new ErrorACS( CommonImport.ACS_getLastError() );
        }

        /// <summary>
        /// Can be used to check if there was an error.
        /// </summary>
        /// <remarks>
        /// The error code is not overly useful for understanding actual errors.
        /// </remarks>
        /// <returns> an integer code which can be used to check if an error occured</returns>
        internal static int GetLastErrorCode()
        {
            return CommonImport.ACS_getLastErrorCode();
        }
    }
}
