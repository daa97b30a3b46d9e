/*
 * Wraps a native image colorizer, which is either created from a thermal image or received from
 * elsewhere, and can be viewed as a general colorizer.
 */
using System;
using FenleRel.Exceptions;
using FenleRel.Internal.ACSWrappers.Image;
using FenleRel.Internal.DllImport.Image;
using FenleRel.Internal.Utils;

namespace FenleRel.Internal.ACSWrappers;

internal class ImageColorizerACS : DisposableObject
{
    /// <summary>
    /// When true, the native object belongs to someone else, so disposal leaves it alone.
    /// </summary>
    private readonly bool isBorrowed;
    private readonly IntPtr nativeReference;

    internal ImageColorizerACS(IntPtr reference, bool isBorrowed)
    {
        nativeReference = reference;
        this.isBorrowed = isBorrowed;
    }

    internal static ImageColorizerACS FromImage(ThermalImageACS image)
    {
        // Created here, so it is owned (isBorrowed false) and freed on disposal.
        var imageColorizerACS = new ImageColorizerACS(RendererImport.ACS_ImageColorizer_alloc(image.NativeReference), false);
        ErrorException.CheckExceptionStatus();
        return imageColorizerACS;
    }

    internal ColorizerACS AsColorizer()
    {
        // Built from this wrapper's reference, so it should not outlive this colorizer.
        var colorizer = new ColorizerACS(RendererImport.ACS_ImageColorizer_asColorizer(nativeReference));
        ErrorException.CheckExceptionStatus();
        return colorizer;
    }

    protected override void DisposeUnmanagedResources()
    {
        if (!isBorrowed)
            RendererImport.ACS_ImageColorizer_free(nativeReference);
    }
}
