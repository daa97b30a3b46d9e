/*
 * Declares native atlas_c_sdk.dll calls that read camera information. ACS_Remote_cameraInformation
 * turns a remote handle into an information handle, and the other imports each take that handle as
 * cameraInfo. Text-like fields come back as raw nint pointers, while resolution width and height
 * come back as plain ints.
 */
using System.Runtime.InteropServices;

namespace FenleRel.Internal.DllImport.Live;

internal static class LiveCameraInformationImport
{
	/// <summary>
	/// Call this first to obtain the cameraInfo handle that the getters below require.
	/// </summary>
	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint ACS_Remote_cameraInformation(nint remote);

	/// <summary>
	/// Returns a pointer to native data, not a managed string, so the caller must convert it before
	/// use.
	/// </summary>
	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint ACS_Remote_CameraInformation_getName(
		nint cameraInfo);

	/// <summary>
	/// Width and height are separate ints, so reading the full resolution takes two calls against
	/// the same handle.
	/// </summary>
	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern int ACS_Remote_CameraInformation_getResolutionWidth(
		nint cameraInfo);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern int ACS_Remote_CameraInformation_getResolutionHeight(
		nint cameraInfo);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint ACS_Remote_CameraInformation_getDisplayName(
		nint cameraInfo);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint ACS_Remote_CameraInformation_getDescription(
		nint cameraInfo);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint ACS_Remote_CameraInformation_getSerialNumber(
		nint cameraInfo);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint ACS_Remote_CameraInformation_getOsImageKitName(
		nint cameraInfo);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint ACS_Remote_CameraInformation_getSwCombinationVersion(
		nint cameraInfo);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint ACS_Remote_CameraInformation_getConfKitName(
		nint cameraInfo);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint ACS_Remote_CameraInformation_getArticle(
		nint cameraInfo);

	/// <summary>
	/// Returns an nint pointer, not the Tm struct that the file and folder info getters return, so
	/// it is read like the text getters.
	/// </summary>
	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint ACS_Remote_CameraInformation_getDate(nint cameraInfo);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint ACS_Remote_CameraInformation_getFirmwareRevision(
		nint cameraInfo);

	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint ACS_Remote_CameraInformation_getModelName(
		nint cameraInfo);

	/// <summary>
	/// Returns an nint like the text getters rather than an int like the resolution getters.
	/// </summary>
	[DllImport("atlas_c_sdk.dll",
		CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint ACS_Remote_CameraInformation_getHwType(nint cameraInfo);
}
