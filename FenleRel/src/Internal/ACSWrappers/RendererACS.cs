/*
 * Wraps a native renderer handle, checking the native error status after each call. It refreshes
 * the rendered output, returns the current image as an image buffer wrapper, and sets the output
 * color space.
 */
using FenleRel.Exceptions;
using FenleRel.Internal.ACSWrappers.Image;

namespace FenleRel.Internal.ACSWrappers;

using FenleRel.Interfaces.Image;
using DllImport.Image;

internal class RendererACS
{
    private readonly nint nativeRenderer;

    public RendererACS(nint renderer)
    {
        nativeRenderer = renderer;
    }

    internal void Update()
    {
        RendererImport.ACS_Renderer_update(nativeRenderer);
        ErrorException.CheckExceptionStatus();
    }

    internal ImageBufferACS GetImage()
    {
        // The wrapper is built before the status check, but a native error still throws instead of
        // returning it.
        var image = new ImageBufferACS(RendererImport.ACS_Renderer_getImage(nativeRenderer));
        ErrorException.CheckExceptionStatus();
        return image;
    }

    internal void SetOutputColorSpace(ColorSpace colorSpace)
    {
        RendererImport.ACS_Renderer_setOutputColorSpace(nativeRenderer, colorSpace);
        ErrorException.CheckExceptionStatus();
    }
}
