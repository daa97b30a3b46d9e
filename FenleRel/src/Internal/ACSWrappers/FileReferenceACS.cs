/*
 * Wraps a native file reference, a location plus a path, and frees it on dispose only when this
 * wrapper owns it. References made from a location and path or by Copy are owned; those built from
 * a pointer with wasBorrowed true are not. Equality is decided by the native comparison.
 */
using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Live;
using FenleRel.Internal.Utils;
using System;

namespace FenleRel.Internal.ACSWrappers
{
    /// <summary>
    /// Represents a wrapper of the native ACS_FileReference that exposes managed-type methods for usage in C#.
    /// </summary>
    public class FileReferenceACS : DisposableObject
    {
        internal readonly nint NativeReference;

        /// <summary>
        /// When true, the native reference belongs to another object and DisposeUnmanagedResources
        /// skips freeing it.
        /// </summary>
        private readonly bool borrowed;

        internal FileReferenceACS(Location location, string path)
        {
            NativeReference = ImporterImport.ACS_FileReference_alloc( location, path.ToUtf8CString() );
            ErrorException.CheckExceptionStatus();
            borrowed = false;
        }

        internal FileReferenceACS( nint reference, bool wasBorrowed )
        {
            this.borrowed = wasBorrowed;
            NativeReference = reference;
        }

        /// <summary>
        /// The copy is owned, so it can outlive the source and must be disposed on its own.
        /// </summary>
        internal static FileReferenceACS Copy(FileReferenceACS fileReference)
        {
            var res= new FileReferenceACS(ImporterImport.ACS_FileReference_copy(fileReference.NativeReference),false );
            ErrorException.CheckExceptionStatus();
            return res;
        }

        internal Location GetLocation()
        {
            var location = ImporterImport.ACS_FileReference_getLocation( NativeReference );
            ErrorException.CheckExceptionStatus();
            return location;
        }

        internal String GetPath()
        {
            var res= CStringMarshaler.ToString( ImporterImport.ACS_FileReference_getPath( NativeReference ) );
            ErrorException.CheckExceptionStatus();
            return res;
        }

        /// <summary>
        /// Null or any other type compares unequal without a native call.
        /// </summary>
        public override bool Equals( object obj )
        {
            if ( obj is not FileReferenceACS other )
            {
                return false;
            }
            var res= ImporterImport.ACS_FileReference_equal( NativeReference, other.NativeReference );
            ErrorException.CheckExceptionStatus();
            return res;

        }

        /// <summary>
        /// Each hash computes two native calls and can throw if either reports an error.
        /// </summary>
        public override int GetHashCode()
        {
            // Hashes what the native comparison compares, so references that are equal natively
            // hash alike.
            return HashCode.Combine(GetLocation(), GetPath());
        }

        /// <summary>
        /// Owned references are freed here; borrowed ones are never freed through this wrapper.
        /// </summary>
        protected override void DisposeUnmanagedResources()
        {
            if( !borrowed )
            {
                ImporterImport.ACS_FileReference_free( NativeReference );
            }
        }
    }
}
