/*
 * Declares the managed entry points into the native recorder API. A handle from ACS_Recorder_alloc
 * is passed as the first argument to every other call here, and ACS_Recorder_free takes it for
 * release. Besides start, stop, pause, resume and adding data, the class exposes frame, lost-frame
 * and elapsed-time counters, a state query and get/set pairs for the timespan, prerecording,
 * circular buffer and encoder settings. All calls use the Cdecl convention, and counts and
 * settings cross as nuint, whose width follows the bitness of the process.
 */
using System.Runtime.InteropServices;

namespace FenleRel.Internal.DllImport.Live;

internal static class RecorderImport
{
    /// <summary>
    /// DllImport needs a compile-time constant here. The runtime loads the library on the first
    /// call to any of these methods, so a missing DLL shows up as a DllNotFoundException at that
    /// call, not when the class is loaded.
    /// </summary>
    private const string LibraryName = "atlas_c_sdk.dll";

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Recorder_alloc();

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Recorder_free(nint recorder);

    /// <summary>
    /// The path goes as a byte array rather than a string, so the marshaler does no text
    /// conversion. The caller picks the encoding and adds any terminator the native side expects.
    /// </summary>
    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Recorder_start(nint recorder, byte[] fullPath);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Recorder_stop(nint recorder);

    /// <summary>
    /// Native code receives only a pointer to the array's first element, so length is the only
    /// bound it sees and must not exceed userData.Length. Because id is a ushort, it ranges from 0
    /// to 65535.
    /// </summary>
    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Recorder_stop_addUserData(nint recorder, byte[]userData, int length, ushort id);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Recorder_pause(nint recorder);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Recorder_resume(nint recorder);

    /// <summary>
    /// As with the user data, the native side gets a pointer plus a length, so length must stay
    /// within the size of fff.
    /// </summary>
    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Recorder_add(nint recorder, byte[] fff, int length);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_Recorder_getFrameCounter(nint recorder);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_Recorder_getLostFramesCounter(nint recorder);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_Recorder_elapsedMilliSeconds(nint recorder);
    
    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_Recorder_getState(nint recorder);
    
    /// <summary>
    /// The result is marshaled as a single byte (I1) instead of the default four-byte Win32 BOOL,
    /// matching a one-byte C bool. Every bool return and bool parameter in this class carries the
    /// same attribute.
    /// </summary>
    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    internal static extern bool ACS_Recorder_Settings_getTimespanEnabled(nint recorder);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Recorder_Settings_setTimespanEnabled(nint recorder, [MarshalAs(UnmanagedType.I1)] bool value);
    
    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_Recorder_Settings_getTimespanInMilliSeconds(nint recorder);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Recorder_Settings_setTimespanInMilliSeconds(nint recorder, nuint milliSeconds);
    
    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    internal static extern bool ACS_Recorder_Settings_getPrerecordingEnabled(nint recorder);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Recorder_Settings_setPrerecordingEnabled(nint recorder, [MarshalAs(UnmanagedType.I1)] bool value);
    
    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_Recorder_Settings_getPrerecordingMaxFrames(nint recorder);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Recorder_Settings_setPrerecordingMaxFrames(nint recorder, nuint maxFrames);
    
    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_Recorder_Settings_getSizeCircularBuffer(nint recorder);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Recorder_Settings_setSizeCircularBuffer(nint recorder, nuint maxFrames);
    
    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_Recorder_Settings_getEncoderSettingsEncoding(nint recorder);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Recorder_Settings_setEncoderSettingsEncoding(nint recorder, nuint encoding);
    
    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_Recorder_Settings_getEncoderSettingsQuality(nint recorder);

    [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Recorder_Settings_setEncoderSettingsQuality(nint recorder, nuint quality);
}
