/*
 * Indexed list of folder entries; the count is ulong, the index int.
 */
namespace FenleRel.Interfaces.Live
{
    public interface IFolderInfoList
    {
        ulong GetSize();
        IFolderInfo GetFolderInfo(int index);
    }
}
