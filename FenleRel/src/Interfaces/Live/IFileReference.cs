/*
 * Locates a file by a Location plus a path string.
 */
using FenleRel.Live;
namespace FenleRel.Interfaces.Live
{
    public interface IFileReference
    {
        Location GetLocation();
        string GetPath();
    }
}
