/*
 * Locates a folder by a Location plus a path string.
 */
using FenleRel.Live;
namespace FenleRel.Interfaces.Live
{
    public interface IFolderReference
    {
        Location GetLocation();
        string GetPath();
    }
}
