/*
 * Declares the native snapshot calls on a remote device's storage and a file-format check. Each
 * snapshot target (plain, local folder, local file pair, memory) comes in two forms. The _execute
 * form takes a received callback, an error callback and an nint context. The _executeSync form
 * returns an nint handle directly.
 */
using System.Runtime.InteropServices;
using static FenleRel.Internal.ACSWrappers.PropertyACS;

namespace FenleRel.Internal.DllImport.Live;

internal static class StorageImport
{
    private const string LibraryName = "atlas_c_sdk.dll";

    /// <summary>
    /// Delegates passed with FunctionPtr become native function pointers only while the delegate
    /// object is alive. The caller must therefore keep a reference until native code can no longer
    /// call onReceived or onError.
    /// </summary>
    public delegate void ACS_StoredImage_OnReceived(nint image, nint context);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Remote_Storage_snapshot_execute(nint remote, [MarshalAs(UnmanagedType.FunctionPtr)] ACS_StoredImage_OnReceived onReceived, [MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnError onError, nint context);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Remote_Storage_snapshot_executeSync(nint remote);

    /// <summary>
    /// This has the same signature as the plain image callback but is a separate type, so each
    /// execute entry point accepts only its own callback kind.
    /// </summary>
    public delegate void ACS_StoredLocalImage_OnReceived(nint image, nint context);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Remote_Storage_snapshotToLocal_execute(nint remote, [MarshalAs(UnmanagedType.FunctionPtr)] ACS_StoredLocalImage_OnReceived onReceived, [MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnError onError, nint context, byte[] destinationFolder);
    
    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Remote_Storage_snapshotToLocal_executeSync(nint remote, byte[] destinationFolder);
    
    /// <summary>
    /// Two paths are passed, destinationFile and destinationVisualFile. Each is raw bytes whose
    /// encoding and terminator the caller supplies.
    /// </summary>
    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Remote_Storage_snapshotToLocalFile_execute(nint remote, [MarshalAs(UnmanagedType.FunctionPtr)] ACS_StoredLocalImage_OnReceived onReceived, [MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnError onError, nint context, byte[] destinationFile, byte[] destinationVisualFile);
    
    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Remote_Storage_snapshotToLocalFile_executeSync(nint remote, byte[] destinationFile, byte[] destinationVisualFile);

    public delegate void ACS_StoredMemoryImage_OnReceived(nint image, nint context);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Remote_Storage_snapshotToMemory_execute(nint remote, [MarshalAs(UnmanagedType.FunctionPtr)] ACS_StoredMemoryImage_OnReceived onReceived, [MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnError onError, nint context);
    
    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Remote_Storage_snapshotToMemory_executeSync(nint remote);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Remote_Storage_fileFormat(nint remote);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    internal static extern bool ACS_Storage_FileFormat_isCombo(int format);
    
}
