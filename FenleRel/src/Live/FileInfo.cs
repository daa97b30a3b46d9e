/*
 * Describes one camera file by forwarding the name, size, time and directory flag to the held
 * native wrapper; the reference comes back as a new FileReference wrapper on each call.
 */
using FenleRel.Interfaces.Live;
using FenleRel.Internal.ACSWrappers.Live;
using FenleRel.Internal.ACSWrappers;


namespace FenleRel.Live
{
    public class FileInfo : IFileInfo
    {
        internal FileInfo(FileInfoACS fileInfo)
        {
            infoACS = fileInfo;
        }

        public string GetName()
        {
            return infoACS.GetName();
        }

        public long GetSize()
        {
            return infoACS.GetSize();
        }

        public DateTime? GetTime()
        {
            // Utils.ToDateTime converts the native time into a nullable DateTime.
            return FenleRel.Internal.ACSWrappers.Utils.ToDateTime(infoACS.GetTime());
        }

        public IFileReference GetFileReference()
        {
            return new FileReference(infoACS.GetReference());
        }

        public bool IsDirectory()
        {
            return infoACS.IsDirectory();
        }

        private readonly FileInfoACS infoACS;
    }
}
