/*
 * Gives read access to a native list of file entries: its entry count and each entry by index.
 */
using System;
using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Live;
using FenleRel.Internal.Utils;
using FenleRel.Internal.DllImport.Tools;

namespace FenleRel.Internal.ACSWrappers;

internal class ListFileInfoACS
{
    /// <summary>
    /// Not freed by this class; no disposal is defined here.
    /// </summary>
    private readonly IntPtr nativeInfo;

    public ListFileInfoACS(IntPtr info)
    {
        nativeInfo = info;
    }

    internal ulong GetSize()
    {
        ulong size = ImporterImport.ACS_ListFileInfo_getSize(nativeInfo);
        ErrorException.CheckExceptionStatus();
        return size;
    }

    internal FileInfoACS GetFileInfo(int index)
    {
        // The int index is cast to UIntPtr for the native call.
        var info = new FileInfoACS(ImporterImport.ACS_ListFileInfo_getFileInfo(nativeInfo, (UIntPtr)index));
        ErrorException.CheckExceptionStatus();
        return info;
    }
}
