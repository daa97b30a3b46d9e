using FenleRel.Interfaces.Live;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Live;

namespace FenleRel.Live
{
    public class FileInfoList : IFileInfoList
    {
        /// <summary>
        /// Keeps the native list; entries are wrapped on demand and never copied up front.
        /// </summary>
        internal FileInfoList(ListFileInfoACS info)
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
        /// Gets a file information of a certain index from the list of file information.
        /// <returns>
        /// The <see cref="IFileInfo"/> of the camera file for the given index.
        /// <br />
        /// When the given index is outside of the valid list's range the returned instance will be flagged as invalid.
        /// </returns>
        /// </summary>
        public IFileInfo GetFileInfo(uint index)
        {
            // Indices above int.MaxValue turn negative in the cast; an index out of range gives an
            // entry flagged as invalid and no exception.
            return new FileInfo(infoACS.GetFileInfo((int)index));
        }


        private readonly ListFileInfoACS infoACS;
    }
}
