/*
 * Declares the managed signatures for native atlas_c_sdk.dll calls that list, import, export and
 * delete files through an importer handle, plus accessors for file and folder references, file and
 * folder info, and info lists. Every native object crosses as an opaque nint handle. Paths go in
 * as byte arrays and come back as nint pointers. The list, import, export and delete calls return
 * void and report their results through the delegates passed to them. Every import here uses the
 * Cdecl convention.
 */
using System.Runtime.InteropServices;
using FenleRel.Internal.ACSWrappers;
using static FenleRel.Internal.ACSWrappers.PropertyACS;

namespace FenleRel.Internal.DllImport.Live;

internal static class ImporterImport
{
	/// <summary>
	/// Sequential layout keeps the fields in declaration order, so the native side sees the context
	/// pointer first and the deleter's function pointer second; reordering them would break the
	/// export and delete calls that take this struct by value.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct ACS_CallbackContext
	{
		public nint context;
		/// <summary>
		/// A delegate field is marshaled as a function pointer, so the delegate instance must stay
		/// reachable for as long as native code may call it, or the collector can free it out from
		/// under the pointer.
		/// </summary>
		public ACS_deleter deleter;
	}

	/// <summary>
	/// Reports progress as a current and a total count together with a file handle; the final nint
	/// carries a context value, the same shape the list callbacks use.
	/// </summary>
	internal delegate void ACS_OnProgress(nint file, int current, int total, nint context);

	/// <summary>
	/// Passed to ACS_Importer_listImages as onReceived; its first argument arrives as a native
	/// handle, not as managed data.
	/// </summary>
	internal delegate void ACS_OnReceivedListFileInfo(nint onReceived,
		nint context);

	internal delegate void ACS_OnReceivedListFolderInfo(nint onReceived,
		nint context);

	/// <summary>
	/// Delegates passed here become raw function pointers, and the marshaler does not keep them
	/// alive. If native code calls them after this call returns, the caller must hold a reference,
	/// for example in a field, until the last callback.
	/// </summary>
	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern void ACS_Importer_listImages(nint importer,
		nint folder,
		[MarshalAs(UnmanagedType.I1)] bool recursive,
		[MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnReceivedListFileInfo onReceived,
		[MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnError onError, nint context);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern void ACS_Importer_listWorkFolders(
		nint importer, nint rootFolder,
		[MarshalAs(UnmanagedType.I1)] bool recursive,
		[MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnReceivedListFolderInfo onReceived,
		[MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnError onError, nint context);

	/// <summary>
	/// destinationFolder is a byte array, so only a pointer to its bytes reaches native code, with
	/// no length beside it. This differs from the nint folder handles used by the list calls.
	/// </summary>
	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern void ACS_Importer_importFile(nint importer, nint file,
		byte[] destinationFolder, [MarshalAs(UnmanagedType.I1)] bool overwrite,
		[MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnCompletion onCompletion,
		[MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnError onError,
		[MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnProgress onProgress,
		nint context);

	/// <summary>
	/// Has the same shape as importFile, but the byte array names a destination file rather than a
	/// folder.
	/// </summary>
	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern void ACS_Importer_importFileAs(nint importer, nint file,
		byte[] destinationFile, [MarshalAs(UnmanagedType.I1)] bool overwrite,
		[MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnCompletion onCompletion,
		[MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnError onError,
		[MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnProgress onProgress,
		nint context);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern void ACS_Importer_cancelAll(
		nint importer);
	
	/// <summary>
	/// The import calls pass a bare nint context, but the export and delete calls pass the whole
	/// ACS_CallbackContext by value, carrying a deleter alongside the context pointer. Here the
	/// local path is the byte array and the destination is a handle, the reverse of importFile.
	/// </summary>
	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern void ACS_Importer_exportFile(
		nint exporter, byte[] localFile, nint destinationFolder,
		[MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnCompletion onCompletion,
		[MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnError onError,
		[MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnProgress onProgress,
		ACS_CallbackContext context);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern void ACS_Importer_exportFileAs(
		nint exporter, byte[] localFile, nint destinationFile,
		[MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnCompletion onCompletion,
		[MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnError onError,
		[MarshalAs(UnmanagedType.FunctionPtr)] ACS_OnProgress onProgress,
		ACS_CallbackContext context);

	/// <summary>
	/// The delegates here lack FunctionPtr attributes, but delegate parameters marshal as function
	/// pointers by default, so the native side receives the same kind of argument.
	/// </summary>
	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern void ACS_Importer_deleteFile(nint exporter,
		nint fileToDelete, ACS_OnCompletion onCompletion, ACS_OnError onError, ACS_CallbackContext context);

	/// <summary>
	/// Location is passed as the enum's underlying integer, and the path bytes go in as a pointer.
	/// </summary>
	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint ACS_FileReference_alloc(Location location, byte[] path);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint ACS_FileReference_copy(nint fileRef);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern void ACS_FileReference_free(nint fileRef);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern Location ACS_FileReference_getLocation(nint fileRef);

	/// <summary>
	/// Returns a raw pointer rather than a string, so converting it to text is left to the caller.
	/// </summary>
	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint ACS_FileReference_getPath(nint fileRef);

	/// <summary>
	/// I1 matches a one-byte native bool. Without it, the marshaler would read a four-byte Win32
	/// BOOL and could misread the upper bytes.
	/// </summary>
	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	[return: MarshalAs(UnmanagedType.I1)] // 1 byte
	internal static extern bool ACS_FileReference_equal(nint lhs, nint rhs);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint ACS_FolderReference_alloc(Location location, byte[] path);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint ACS_FolderReference_copy(nint folderRef);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern void ACS_FolderReference_free(nint folderRef);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern Location ACS_FolderReference_getLocation(nint folderRef);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint ACS_FolderReference_getPath(nint folderRef);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	[return: MarshalAs(UnmanagedType.I1)] // 1 byte
	internal static extern bool ACS_FolderReference_equal(nint lhs, nint rhs);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint ACS_FolderInfo_getName(nint folderInfo);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint ACS_FolderInfo_getReference(nint folderInfo);

	/// <summary>
	/// Tm is returned by value, so its managed layout must match the native struct field for field.
	/// </summary>
	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern Tm ACS_FolderInfo_getTime(nint folderInfo);

	/// <summary>
	/// Lists are read as a count plus an indexed getter. Both use nuint, which is pointer-sized
	/// like a native size_t.
	/// </summary>
	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern nuint ACS_ListFileInfo_getSize(nint list);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint ACS_ListFileInfo_getFileInfo(nint list, nuint index);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint ACS_ListFolderInfo_getFolderInfo(nint list, nuint index);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern nuint ACS_ListFolderInfo_getSize(nint list);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint ACS_FileInfo_getName(nint fileInfo);

	/// <summary>
	/// File size comes back as a 64-bit long, unlike the nuint list counts.
	/// </summary>
	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern long ACS_FileInfo_getSize(nint fileInfo);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern Tm ACS_FileInfo_getTime(nint fileInfo);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint ACS_FileInfo_getReference(nint fileInfo);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	[return: MarshalAs(UnmanagedType.I1)] // 1 byte
	internal static extern bool ACS_FileInfo_isDirectory(nint fileInfo);
}
