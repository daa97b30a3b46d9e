using FenleRel.Interfaces.Live;
using FenleRel.Internal.ACSWrappers.Live;
using FenleRel.Internal.ACSWrappers;

namespace FenleRel.Live
{
    public class FileReference : IFileReference
    {
        /// <summary>
        /// Internal so that other wrappers can hand the native reference back to the SDK.
        /// </summary>
        internal readonly FileReferenceACS ReferenceACS;

        internal FileReference(FileReferenceACS fileReference)
        {
            ReferenceACS = fileReference;
        }

        /// <summary>
        /// Creates a FileReference for a location given with a file path. The path must
        /// be understood by the current camera's file system, e.g. for a Windows camera it would
        /// be something like "C:\directory\file.ext"
        /// </summary>
        public static IFileReference FromPath(string path)
        {
            return new FileReference(new FileReferenceACS(Location.Active, path));
        }

        /// <summary>
        /// Gets the reference's location type.
        /// </summary>
        public Location GetLocation()
        {
            return this.ReferenceACS.GetLocation();
        }

        /// <summary>
        /// Gets the reference's path.
        /// </summary>
        public string GetPath()
        {
            return this.ReferenceACS.GetPath();
        }
    }
}
