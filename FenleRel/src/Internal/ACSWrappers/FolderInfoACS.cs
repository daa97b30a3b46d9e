/*
 * Reads the name, reference and timestamp of a native folder entry without owning or freeing the
 * pointer.
 */
using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Live;
using FenleRel.Internal.Utils;
using System;

namespace FenleRel.Internal.ACSWrappers
{
    /// <summary>
    /// Represents a wrapper of the native ACS_FolderInfo that exposes managed-type methods for usage in C#.
    /// </summary>
    internal class FolderInfoACS
    {
        private readonly nint nativeInfo;

        public FolderInfoACS(nint folderInfo)
        {
            this.nativeInfo = folderInfo;
        }

        internal String GetName()
        {
            var res= CStringMarshaler.ToString( ImporterImport.ACS_FolderInfo_getName( nativeInfo ) );
            ErrorException.CheckExceptionStatus();
            return res;
        }

        internal FolderReferenceACS GetReference()
        {
            // Borrowed: disposing it does not free the native reference; FolderReferenceACS.Copy
            // gives an owned one.
            var res= new FolderReferenceACS(ImporterImport.ACS_FolderInfo_getReference( nativeInfo ),true);
            ErrorException.CheckExceptionStatus();
            return res;
        }

        internal DateTime? GetTime()
        {
            // ToDateTime adds 1900 to tm_year and 1 to tm_mon, so tm_mon 0 becomes January;
            // DateTime throws ArgumentOutOfRangeException for fields outside its ranges.
            var res= Utils.ToDateTime(ImporterImport.ACS_FolderInfo_getTime( nativeInfo ));
            ErrorException.CheckExceptionStatus();
            return res;
        }
    }
}
