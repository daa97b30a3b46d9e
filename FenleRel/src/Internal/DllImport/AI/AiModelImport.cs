/*
 * Cdecl P/Invoke bindings for a native model handle. Alloc returns a pointer-sized handle,
 * loadModel takes that handle with a path given as raw bytes, and free takes it back. Callers
 * therefore allocate first and free last, and they choose the path's encoding themselves.
 */
using System.Runtime.InteropServices;
using FenleRel.Internal.ACSWrappers;
namespace FenleRel.Internal.DllImport.AI {

    internal static class AiModelImport {

        [DllImport(CLibSettings.Name, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern nint ACS_AiModel_alloc();

        [DllImport(CLibSettings.Name, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_AiModel_free(nint model);

        [DllImport(CLibSettings.Name, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_AiModel_loadModel(nint model, byte[] path);
    }
}
