/*
 * Exposes a folder's location type and path, both read from the native reference it holds.
 */
using FenleRel.Interfaces.Live;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Live;


namespace FenleRel.Live
{
    public class FolderReference : IFolderReference
    {
        /// <summary>
        /// Internal, so code elsewhere in this assembly can reach the wrapped native reference;
        /// outside callers see only the location and path.
        /// </summary>
        internal readonly FolderReferenceACS ReferenceACS;

        internal FolderReference(FolderReferenceACS folderReference)
        {
            ReferenceACS = folderReference;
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
