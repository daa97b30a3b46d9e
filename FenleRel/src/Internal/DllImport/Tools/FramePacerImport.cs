/*
 * Exposes the native frame pacer as a handle-based API. ACS_FramePacer_alloc creates one from a
 * target frame rate, a logging flag and a log interval counted in frames, and ACS_FramePacer_free
 * releases it. Every other function takes that IntPtr as its first argument. The settings given at
 * allocation can be read and changed later through the get/set pairs, while reset, frameSync and
 * the two frame-time queries act on the same instance.
 */
using System.Runtime.InteropServices;

namespace FenleRel.Internal.DllImport.Tools;

internal static class FramePacerImport
{
    /// <summary>
    /// By default, bool is marshaled as a 4-byte integer. This applies to enableLogging here and to
    /// the bool in ACS_FramePacer_setLogging and ACS_FramePacer_getLogging.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_FramePacer_alloc(double fps, bool enableLogging, int logIntervalInFrames);
    
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_FramePacer_free(IntPtr framePacer);
    
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern double ACS_FramePacer_getFrameRate(IntPtr framePacer);
    
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_FramePacer_setFrameRate(IntPtr framePacer, double fps);
    
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern bool ACS_FramePacer_getLogging(IntPtr framePacer);
    
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_FramePacer_setLogging(IntPtr framePacer, bool enable);
    
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int ACS_FramePacer_getLogInterval(IntPtr framePacer);
    
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_FramePacer_setLogInterval(IntPtr framePacer, int logIntervalInFrames);
    
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_FramePacer_reset(IntPtr framePacer);
    
    /// <summary>
    /// The strategy is a plain int with no managed enum in this class, so callers pass the raw
    /// value the native side expects.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_FramePacer_frameSync(IntPtr framePacer, int frameSynchronizationStrategy);
    
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int ACS_FramePacer_usedFrameTimeUS(IntPtr framePacer);
    
    [System.Runtime.InteropServices.DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int ACS_FramePacer_remainingFrameTimeUS(IntPtr framePacer);
}
