/*
 * Declares the native functions that record thermal frames into a sequence and configure how
 * recording behaves. ACS_ThermalSequenceRecorder_alloc returns a recorder handle, every other call
 * takes that handle as its first argument, and ACS_ThermalSequenceRecorder_free releases it. The
 * lifecycle calls are start, which receives the target path, pause, resume, stop and
 * stop_addUserData. Frames are added either as raw byte buffers with an explicit length or as
 * native image handles. Counters, elapsed time and state are read back as native size_t values.
 * The Settings functions get and set timespan, pre-recording, circular buffer and encoder options
 * on the same handle.
 */
using System;
using System.Runtime.InteropServices;

namespace FenleRel.Internal.DllImport.Image;

internal static class ThermalSequenceRecorderImport
{
    /// <summary>
    /// Takes no arguments; the recorder is configured afterwards through the Settings functions on
    /// the returned handle.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_ThermalSequenceRecorder_alloc",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_ThermalSequenceRecorder_alloc();

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_ThermalSequenceRecorder_free",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_ThermalSequenceRecorder_free(nint recorder);

    /// <summary>
    /// fullPath goes to native code as a pointer to the array's first byte, and blittable arrays
    /// are pinned only for the duration of the call. The caller therefore chooses the text encoding
    /// and appends whatever terminator the native side reads up to.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_ThermalSequenceRecorder_start",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_ThermalSequenceRecorder_start(nint recorder, byte[] fullPath);

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_ThermalSequenceRecorder_stop",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_ThermalSequenceRecorder_stop(nint recorder);

    /// <summary>
    /// length tells native code how many bytes of userData to read, so it must not exceed
    /// userData.Length; for example, a 16-byte array with length 16 sends all of it. id is an
    /// unsigned 16-bit tag passed along with the data.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_ThermalSequenceRecorder_stop_addUserData",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_ThermalSequenceRecorder_stop_addUserData(nint recorder, byte[] userData, int length, UInt16 id);

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_ThermalSequenceRecorder_pause",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_ThermalSequenceRecorder_pause(nint recorder);

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_ThermalSequenceRecorder_resume",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_ThermalSequenceRecorder_resume(nint recorder);

    /// <summary>
    /// fff holds one frame's bytes and length is how many of them native code reads, so length must
    /// stay within fff.Length. The array is pinned only while this call runs.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_ThermalSequenceRecorder_add",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_ThermalSequenceRecorder_add(nint recorder, byte[] fff, int length);

    /// <summary>
    /// Adds a frame from an existing native image handle instead of a byte buffer, so no length is
    /// needed.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_ThermalSequenceRecorder_addImage",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_ThermalSequenceRecorder_addImage(nint recorder, nint image);

    /// <summary>
    /// The frame counter and the lost-frames counter below are both size_t and are read separately;
    /// neither call changes the other.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_ThermalSequenceRecorder_getFrameCounter",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_ThermalSequenceRecorder_getFrameCounter(nint recorder);

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_ThermalSequenceRecorder_getLostFramesCounter",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_ThermalSequenceRecorder_getLostFramesCounter(nint recorder);

    /// <summary>
    /// Elapsed time comes back as an unsigned size_t count of milliseconds, so it cannot be
    /// negative and can exceed int range in a 64-bit process.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_ThermalSequenceRecorder_elapsedMilliSeconds",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_ThermalSequenceRecorder_elapsedMilliSeconds(nint recorder);

    /// <summary>
    /// State comes back as an unnamed integer. Any managed enum mapped onto it must use the numbers
    /// the native library defines.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_ThermalSequenceRecorder_getState",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_ThermalSequenceRecorder_getState(nint recorder);

    /// <summary>
    /// Every Settings function reads or writes options directly on the recorder handle rather than
    /// on a separate settings object. The bool returns and arguments use default marshalling, which
    /// is a four-byte Win32 BOOL.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_ThermalSequenceRecorder_Settings_getTimespanEnabled",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern bool ACS_ThermalSequenceRecorder_Settings_getTimespanEnabled(nint recorder);

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_ThermalSequenceRecorder_Settings_setTimespanEnabled",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_ThermalSequenceRecorder_Settings_setTimespanEnabled(nint recorder, bool value);

    /// <summary>
    /// The timespan is an unsigned millisecond count, so a negative duration cannot be expressed;
    /// the setter below takes the same nuint type.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_ThermalSequenceRecorder_Settings_getTimespanInMilliSeconds",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_ThermalSequenceRecorder_Settings_getTimespanInMilliSeconds(nint recorder);

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_ThermalSequenceRecorder_Settings_setTimespanInMilliSeconds",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_ThermalSequenceRecorder_Settings_setTimespanInMilliSeconds(nint recorder, nuint milliSeconds);

    /// <summary>
    /// The enable flag and the maximum frame count for pre-recording are separate settings, each
    /// with its own getter and setter.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_ThermalSequenceRecorder_Settings_getPrerecordingEnabled",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern bool ACS_ThermalSequenceRecorder_Settings_getPrerecordingEnabled(nint recorder);

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_ThermalSequenceRecorder_Settings_setPrerecordingEnabled",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_ThermalSequenceRecorder_Settings_setPrerecordingEnabled(nint recorder, bool value);

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_ThermalSequenceRecorder_Settings_getPrerecordingMaxFrames",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_ThermalSequenceRecorder_Settings_getPrerecordingMaxFrames(nint recorder);

    /// <summary>
    /// maxFrames is unsigned, so converting a negative managed int to it wraps to a very large
    /// value instead of failing; validate it before the cast.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_ThermalSequenceRecorder_Settings_setPrerecordingMaxFrames",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_ThermalSequenceRecorder_Settings_setPrerecordingMaxFrames(nint recorder, nuint maxFrames);

    /// <summary>
    /// The circular buffer size is read and written as a nuint, and the setter's parameter is named
    /// maxFrames, as in the pre-recording setter.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_ThermalSequenceRecorder_Settings_getSizeCircularBuffer",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_ThermalSequenceRecorder_Settings_getSizeCircularBuffer(nint recorder);

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_ThermalSequenceRecorder_Settings_setSizeCircularBuffer",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_ThermalSequenceRecorder_Settings_setSizeCircularBuffer(nint recorder, nuint maxFrames);

    /// <summary>
    /// Encoding is exchanged as an integer code whose valid values the native library defines, so a
    /// managed enum used here must carry the same numbers.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_ThermalSequenceRecorder_Settings_getEncoderSettingsEncoding",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_ThermalSequenceRecorder_Settings_getEncoderSettingsEncoding(nint recorder);

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_ThermalSequenceRecorder_Settings_setEncoderSettingsEncoding",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_ThermalSequenceRecorder_Settings_setEncoderSettingsEncoding(nint recorder, nuint encoding);

    /// <summary>
    /// Quality is also an unsigned integer code, read and written separately from the encoding
    /// setting.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_ThermalSequenceRecorder_Settings_getEncoderSettingsQuality",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_ThermalSequenceRecorder_Settings_getEncoderSettingsQuality(nint recorder);

    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll",
        EntryPoint = "ACS_ThermalSequenceRecorder_Settings_setEncoderSettingsQuality",
        CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_ThermalSequenceRecorder_Settings_setEncoderSettingsQuality(nint recorder, nuint quality);
}
