/*
 * File entry contract: name, size, a nullable time, a reference, and a directory flag.
 */
using System;
using FenleRel.Live;
namespace FenleRel.Interfaces.Live
{
    public interface IFileInfo
    {
        string GetName();
        long GetSize();
        DateTime? GetTime();
        IFileReference GetFileReference();
        bool IsDirectory();
    }
}
