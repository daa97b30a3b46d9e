/*
 * Wraps a native voice annotation handle supplied by the caller and takes ownership of it, freeing
 * it on dispose. Format, Data and Size each query the native annotation and then check the native
 * error status.
 */
using FenleRel.Exceptions;
using FenleRel.Image;
using FenleRel.Internal.DllImport.Image;
using FenleRel.Internal.Utils;
using System.Runtime.InteropServices;

namespace FenleRel.Internal.ACSWrappers.Image;

internal class VoiceAnnotationACS : DisposableObject
{
    private readonly IntPtr nativeAnnotation;

    internal VoiceAnnotationACS(IntPtr annotation)
    {
        nativeAnnotation = annotation;
    }

    protected override void DisposeUnmanagedResources()
    {
        VoiceAnnotationImport.ACS_VoiceAnnotation_free(nativeAnnotation);
        base.DisposeUnmanagedResources();
    }

    internal VoiceAnnotationFormat Format()
    {
        var format = VoiceAnnotationImport.ACS_VoiceAnnotation_format(nativeAnnotation);
        ErrorException.CheckExceptionStatus();
        return (VoiceAnnotationFormat)format;
    }

    internal byte[] Data()
    {
        // Size is queried first so that the managed buffer matches the native byte count. A size
        // of zero yields an empty array and copies nothing.
        var buffer = new byte[Size()];
        Marshal.Copy(VoiceAnnotationImport.ACS_VoiceAnnotation_data(nativeAnnotation), buffer, 0, buffer.Length);
        ErrorException.CheckExceptionStatus();
        return buffer;
    }

    internal long Size()
    {
        var size = VoiceAnnotationImport.ACS_VoiceAnnotation_dataSize(nativeAnnotation);
        ErrorException.CheckExceptionStatus();
        return (long)size;
    }
}
