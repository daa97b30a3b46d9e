using FenleRel.Interfaces.Live;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Live;

namespace FenleRel.Live
{
    public class FolderInfoList : IFolderInfoList
    {
        /// <summary>
        /// Keeps the native list; entries are wrapped on each call.
        /// </summary>
        internal FolderInfoList(ListFolderInfoACS info)
        {
            this.infoACS = info;
        }

        /// <summary>
        /// Gets the size of the list.
        /// <returns>
        /// The number of items in the list.
        /// </returns>
        /// </summary>
        public ulong GetSize()
        {
            return infoACS.GetSize();
        }

        /// <summary>
        /// Gets a folder information of a certain index from the list of folder information.
        /// <returns>
        /// The <see cref="IFolderInfo"/> of the camera folder for the given index.
        /// <br />
        /// When the given index is outside of the valid list's range the returned instance will be flagged as invalid.
        /// </returns>
        /// </summary>
        public IFolderInfo GetFolderInfo(int index)
        {
            return new FolderInfo(infoACS.GetFolderInfo(index));
        }

        private readonly ListFolderInfoACS infoACS;
    }
}
