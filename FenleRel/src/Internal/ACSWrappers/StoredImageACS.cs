/*
 * Owns a native stored image handle and hands out file references for its thermal and visual
 * parts, checking the native error status after each lookup. Disposing it frees the native image.
 */
using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Image;
using FenleRel.Internal.Utils;

namespace FenleRel.Internal.ACSWrappers;

internal class StoredImageACS : DisposableObject
{
    private readonly nint nativeImage;

    internal StoredImageACS(nint image)
    {
        nativeImage = image;
    }

    internal FileReferenceACS GetThermalImage()
    {
        // Each call creates a new FileReferenceACS wrapper over the pointer native code returns.
        var image = new FileReferenceACS(StoredImageImport.ACS_StoredImage_getThermalImage(nativeImage), true);
        ErrorException.CheckExceptionStatus();
        return image;
    }

    internal FileReferenceACS GetVisualImage()
    {
        var image = new FileReferenceACS(StoredImageImport.ACS_StoredImage_getVisualImage(nativeImage), true);
        ErrorException.CheckExceptionStatus();
        return image;
    }

    protected override void DisposeUnmanagedResources()
    {
        StoredImageImport.ACS_StoredImage_free(nativeImage);

        base.DisposeUnmanagedResources();
    }
}
