/*
 * Reads the name, size, timestamp, reference and directory flag of a native file entry, checking
 * the native error status after each call. The pointer is neither owned nor freed here.
 */
using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Live;
using FenleRel.Internal.Utils;
using System;

namespace FenleRel.Internal.ACSWrappers
{
    /// <summary>
    /// Represents a wrapper of the native <see cref="ACS_FileInfo"/> that exposes managed-type methods for usage in C#.
    /// </summary>
    internal class FileInfoACS
    {
        private readonly nint nativeFileInfo;

        public FileInfoACS(nint fileinfo)
        {
            this.nativeFileInfo = fileinfo;
        }

        internal String GetName()
        {
            var res= CStringMarshaler.ToString( ImporterImport.ACS_FileInfo_getName( nativeFileInfo ) );
            ErrorException.CheckExceptionStatus();
            return res;
        }

        internal Int64 GetSize()
        {
            var res= ImporterImport.ACS_FileInfo_getSize( nativeFileInfo );
            ErrorException.CheckExceptionStatus();
            return res;
        }

        /// <summary>
        /// Returns the raw Tm, whose fields keep C conventions such as month 0 for January and
        /// years counted from 1900.
        /// </summary>
        internal Tm GetTime()
        {
            var res= ImporterImport.ACS_FileInfo_getTime( nativeFileInfo );
            ErrorException.CheckExceptionStatus();
            return res;
        }

        internal FileReferenceACS GetReference()
        {
            // Marked borrowed, so disposing it leaves the native reference alone;
            // FileReferenceACS.Copy gives an owned one.
            var res= new FileReferenceACS( ImporterImport.ACS_FileInfo_getReference( nativeFileInfo ) , true);
            ErrorException.CheckExceptionStatus();
            return res;
        }
        internal Boolean IsDirectory()
        {
            var res= ImporterImport.ACS_FileInfo_isDirectory( nativeFileInfo );
            ErrorException.CheckExceptionStatus();
            return res;
        }
    }
}
