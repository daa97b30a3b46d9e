/*
 * Indexed list of file entries with a 64-bit unsigned count.
 */
namespace FenleRel.Interfaces.Live
{
    public interface IFileInfoList
    {
        ulong GetSize();
        IFileInfo GetFileInfo(uint index);
    }
}
