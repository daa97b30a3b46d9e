/*
 * Declares native accessors for a voice annotation handle: its format code, a pointer to its data,
 * and that data's size, plus ACS_VoiceAnnotation_free to release the handle.
 */
using System.Runtime.InteropServices;

namespace FenleRel.Internal.DllImport.Image;

internal static class VoiceAnnotationImport
{
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_VoiceAnnotation_free",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_VoiceAnnotation_free(nint voiceAnnotation);

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_VoiceAnnotation_format",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern int ACS_VoiceAnnotation_format(nint voiceAnnotation);

    /// <summary>
    /// Only a pointer comes back. Copy the data into managed memory, for example with Marshal.Copy,
    /// using the length from ACS_VoiceAnnotation_dataSize narrowed with a checked conversion,
    /// because Marshal.Copy takes an int count.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_VoiceAnnotation_data",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_VoiceAnnotation_data(nint voiceAnnotation);

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_VoiceAnnotation_dataSize",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_VoiceAnnotation_dataSize(nint voiceAnnotation);
}
