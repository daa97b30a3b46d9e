/*
 * Read-only view of raw pixel memory: a native pointer plus width, height, stride, colour space,
 * pixel type and bytes per pixel.
 */
using FenleRel.Image;
using FenleRel.Internal.ACSWrappers;
namespace FenleRel.Interfaces.Image
{
    public interface IImageBuffer
    {
        nint GetData();
        int GetWidth();
        int GetHeight();
        int GetStride();
        ColorSpace GetColorSpace();
        PixelType GetPixelType();
        int GetBytesPerPixel();
    }
}
