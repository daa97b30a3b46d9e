/*
 * Read-only view of a pixel buffer held by an ImageBufferACS. Renderer, Colorizer and ThermalImage
 * create it, and Fusion.GetVisualData fills it. Each getter asks the wrapper again, and nothing is
 * cached here.
 */
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Image;

namespace FenleRel.Image;

public class ImageBuffer : Interfaces.Image.IImageBuffer
{
    /// <summary>
    /// Internal so that Fusion.GetVisualData can pass the underlying wrapper on to FusionACS.
    /// </summary>
    internal readonly ImageBufferACS imageBufferACS;

    internal ImageBuffer(ImageBufferACS imageBuffer)
    {
        imageBufferACS = imageBuffer;
    }

    /// <summary>
    /// Raw address of memory the wrapper holds; use it together with GetStride, GetWidth and
    /// GetBytesPerPixel to walk the rows.
    /// </summary>
    public nint GetData()
    {
        return imageBufferACS.GetData();
    }

    public int GetWidth()
    {
        return imageBufferACS.GetWidth();
    }

    public int GetHeight()
    {
        return imageBufferACS.GetHeight();
    }

    public int GetStride()
    {
        return imageBufferACS.GetStride();
    }

    public ColorSpace GetColorSpace()
    {
        return imageBufferACS.GetColorSpace();
    }

    public Image.PixelType GetPixelType()
    {
        return imageBufferACS.GetPixelType();
    }

    public int GetBytesPerPixel()
    {
        return imageBufferACS.GetBytesPerPixel();
    }
}
