/*
 * Wraps a native image buffer and reads its data pointer, dimensions, stride, color space, pixel
 * type and bytes per pixel. Whether disposal frees the native buffer depends on how it was built:
 * the parameterless constructor allocates a buffer and owns it, while the pointer constructor
 * wraps a buffer held elsewhere and leaves it alone.
 */
namespace FenleRel.Internal.ACSWrappers.Image;

using System;
using Exceptions;
using FenleRel.Image;
using FenleRel.Internal.DllImport.Image;
using FenleRel.Internal.Utils;

internal class ImageBufferACS : DisposableObject
{
    /// <summary>
    /// True for wrapped pointers, false for buffers allocated here; DisposeUnmanagedResources frees
    /// only when this is false.
    /// </summary>
    private readonly bool isBorrowed;

    internal readonly IntPtr nativeReference;

    internal ImageBufferACS()
    {
        nativeReference = ImageBufferImport.ACS_ImageBuffer_alloc();
        ErrorException.CheckExceptionStatus();
        isBorrowed = false;
    }

    /// <summary>
    /// Used for pointers handed out by other native objects, such as the colorizer's scale image;
    /// no status check runs because no native call is made.
    /// </summary>
    internal ImageBufferACS(IntPtr reference)
    {
        nativeReference = reference;
        isBorrowed = true;
    }

    internal IntPtr GetData()
    {
        var data = ImageBufferImport.ACS_ImageBuffer_getData(nativeReference);
        ErrorException.CheckExceptionStatus();
        return data;
    }

    internal int GetWidth()
    {
        var width = ImageBufferImport.ACS_ImageBuffer_getWidth(nativeReference);
        ErrorException.CheckExceptionStatus();
        return width;
    }

    internal int GetHeight()
    {
        var height = ImageBufferImport.ACS_ImageBuffer_getHeight(nativeReference);
        ErrorException.CheckExceptionStatus();
        return height;
    }
    
    internal int GetStride()
    {
        var stride = ImageBufferImport.ACS_ImageBuffer_getStride(nativeReference);
        ErrorException.CheckExceptionStatus();
        return stride;
    }
    
    internal ColorSpace GetColorSpace()
    {
        var space = ImageBufferImport.ACS_ImageBuffer_getColorSpace(nativeReference);
        ErrorException.CheckExceptionStatus();
        return space;
    }
    
    internal PixelType GetPixelType()
    {
        var type = ImageBufferImport.ACS_ImageBuffer_getPixelType(nativeReference);
        ErrorException.CheckExceptionStatus();
        return type;
    }

    internal int GetBytesPerPixel()
    {
        var bpp = ImageBufferImport.ACS_ImageBuffer_getBytesPerPixel(nativeReference);
        ErrorException.CheckExceptionStatus();
        return bpp;
    }

    protected override void DisposeUnmanagedResources()
    {
        if (!isBorrowed)
        {
            ImageBufferImport.ACS_ImageBuffer_free(nativeReference);
        }
    }
}
