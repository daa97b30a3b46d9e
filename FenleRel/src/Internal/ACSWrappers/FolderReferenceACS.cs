/*
 * Wraps a native folder reference of a location and a path, with the same ownership rule as
 * FileReferenceACS: owned references are freed on dispose, borrowed ones are left alone. Copy
 * produces an owned duplicate, and equality and hashing both go through native calls.
 */
using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Live;
using FenleRel.Internal.Utils;
using System;

namespace FenleRel.Internal.ACSWrappers
{
    /// <summary>
    /// Represents a wrapper of the native ACS_FolderReference that exposes managed-type methods for usage in C#.
    /// </summary>
    internal class FolderReferenceACS : DisposableObject
    {
        internal readonly nint NativeReference;

        /// <summary>
        /// Defaults to false, which the location-and-path constructor relies on to mark its
        /// allocation as owned.
        /// </summary>
        private readonly bool isBorrowed;

        public FolderReferenceACS(Location location, string path)
        {
            NativeReference = ImporterImport.ACS_FolderReference_alloc( location, path.ToUtf8CString() );
            ErrorException.CheckExceptionStatus();
        }

        /// <summary>
        /// Pass true for pointers owned elsewhere, such as those from FolderInfoACS.GetReference.
        /// </summary>
        public FolderReferenceACS(nint reference,bool isBorrowed)
        {
            NativeReference = reference;
            this.isBorrowed = isBorrowed;
        }

        /// <summary>
        /// The copy is owned and freed when disposed, independent of the source.
        /// </summary>
        internal static FolderReferenceACS Copy(FolderReferenceACS folderReference)
        {
            var res= new FolderReferenceACS( ImporterImport.ACS_FolderReference_copy(folderReference.NativeReference) ,false);
            ErrorException.CheckExceptionStatus();
            return res;
        }

        internal Location GetLocation()
        {
            var location = ImporterImport.ACS_FolderReference_getLocation( NativeReference );
            ErrorException.CheckExceptionStatus();
            return location;
        }

        internal String GetPath()
        {
            var res= CStringMarshaler.ToString( ImporterImport.ACS_FolderReference_getPath( NativeReference ) );
            ErrorException.CheckExceptionStatus();
            return res;
        }

        public override bool Equals( object obj )
        {
            // Null or another type returns false without a native call.
            if ( obj is not FolderReferenceACS other )
            {
                return false;
            }
            var res= ImporterImport.ACS_FolderReference_equal( NativeReference, other.NativeReference );
            ErrorException.CheckExceptionStatus();
            return res;

        }

        public override int GetHashCode()
        {
            // Hashes what the native comparison compares, so references that are equal natively
            // hash alike.
            return HashCode.Combine(GetLocation(), GetPath());
        }

        /// <summary>
        /// Frees only owned references; a borrowed pointer is never freed through this wrapper.
        /// </summary>
        protected override void DisposeUnmanagedResources()
        {
            if(!isBorrowed)
            ImporterImport.ACS_FolderReference_free( NativeReference );
        }
    }
}
