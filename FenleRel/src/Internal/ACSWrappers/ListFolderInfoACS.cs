/*
 * Gives read access to a native list of folder entries: each entry by position and the total
 * count, with native errors turned into exceptions.
 */
using System;
using FenleRel.Exceptions;

namespace FenleRel.Internal.ACSWrappers;

internal class ListFolderInfoACS
{
    private readonly IntPtr nativeInfo;

    internal ListFolderInfoACS(IntPtr info)
    {
        nativeInfo = info;
    }

    internal FolderInfoACS GetFolderInfo(int index)
    {
        // The int index is cast to UIntPtr before the native lookup.
        var info = new FolderInfoACS(DllImport.Live.ImporterImport.ACS_ListFolderInfo_getFolderInfo(nativeInfo, (UIntPtr)index));
        ErrorException.CheckExceptionStatus();
        return info;
    }

    internal ulong GetSize()
    {
        var size = DllImport.Live.ImporterImport.ACS_ListFolderInfo_getSize(nativeInfo);
        ErrorException.CheckExceptionStatus();
        return size;
    }
}
