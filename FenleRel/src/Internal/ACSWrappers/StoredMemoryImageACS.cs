/*
 * Owns a native in-memory stored image and hands out byte buffer wrappers for its thermal and
 * visual data, checking the native error status after each read. Disposing it frees the native
 * image.
 */
using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Image;
using FenleRel.Internal.Utils;

namespace FenleRel.Internal.ACSWrappers;

internal class StoredMemoryImageACS : DisposableObject
{
    private readonly nint nativeImage;

    internal StoredMemoryImageACS(nint image)
    {
        nativeImage = image;
    }

    internal ByteBufferACS GetThermalImage()
    {
        // Each call wraps a freshly returned pointer, so repeated calls give separate
        // ByteBufferACS objects.
        var image = new ByteBufferACS(StoredImageImport.ACS_StoredMemoryImage_getThermalImage(nativeImage));
        ErrorException.CheckExceptionStatus();
        return image;
    }

    internal ByteBufferACS GetVisualImage()
    {
        var image = new ByteBufferACS(StoredImageImport.ACS_StoredMemoryImage_getVisualImage(nativeImage));
        ErrorException.CheckExceptionStatus();
        return image;
    }

    protected override void DisposeUnmanagedResources()
    {
        StoredImageImport.ACS_StoredMemoryImage_free(nativeImage);

        base.DisposeUnmanagedResources();
    }
}
