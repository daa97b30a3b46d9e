/*
 * Describes one camera folder by forwarding its name and time to the held native wrapper, and
 * wraps its native reference in a new FolderReference on each call.
 */
using FenleRel.Interfaces.Live;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Live;


namespace FenleRel.Live
{
    public class FolderInfo : IFolderInfo
    {
        internal FolderInfo(FolderInfoACS folderInfo)
        {
            infoACS = folderInfo;
        }

        public string GetName()
        {
            return infoACS.GetName();
        }

        public IFolderReference GetReference()
        {
            return new FolderReference(infoACS.GetReference());
        }

        public DateTime? GetTime()
        {
            // Unlike FileInfo, the native value is returned without passing through
            // Utils.ToDateTime.
            return infoACS.GetTime();
        }

        private readonly FolderInfoACS infoACS;
    }
}
