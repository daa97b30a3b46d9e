/*
 * Wraps a native stored local image handle, returning the thermal and visual file paths it records
 * as managed strings and freeing the native object when the wrapper is disposed.
 */
using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Image;
using FenleRel.Internal.Utils;

namespace FenleRel.Internal.ACSWrappers;

internal class StoredLocalImageACS : DisposableObject
{
    /// <summary>
    /// Owned by this wrapper: DisposeUnmanagedResources frees it, so the getters rely on it not yet
    /// being disposed.
    /// </summary>
    private readonly nint nativeImage;

    internal StoredLocalImageACS(nint image)
    {
        nativeImage = image;
    }

    /// <summary>
    /// The path string is copied into managed memory, so it stays usable after this wrapper is
    /// disposed.
    /// </summary>
    internal string GetThermalImage()
    {
        var path = CStringMarshaler.ToString(StoredImageImport.ACS_StoredLocalImage_getThermalImage(nativeImage));
        // Checked after the copy, so a failed native call throws and the copied path is discarded.
        ErrorException.CheckExceptionStatus();
        return path;
    }

    internal string GetVisualImage()
    {
        var path = CStringMarshaler.ToString(StoredImageImport.ACS_StoredLocalImage_getVisualImage(nativeImage));
        ErrorException.CheckExceptionStatus();
        return path;
    }

    protected override void DisposeUnmanagedResources()
    {
        // The native object is freed before the base class cleanup runs.
        StoredImageImport.ACS_StoredLocalImage_free(nativeImage);

        base.DisposeUnmanagedResources();
    }
}
