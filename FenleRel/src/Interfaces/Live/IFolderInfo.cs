/*
 * Folder entry contract: name, reference and a nullable time.
 */
using System;
namespace FenleRel.Interfaces.Live
{
    public interface IFolderInfo
    {
        string GetName();
        IFolderReference GetReference();
        DateTime? GetTime();
    }
}
