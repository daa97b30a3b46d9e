/*
 * Renderer contract: refresh with Update, read with GetImage, choose the output colour space.
 */
using FenleRel.Image;
using FenleRel.Internal.ACSWrappers;
namespace FenleRel.Interfaces.Image
{
    public interface IRenderer
    {
        void Update();
        ImageBuffer GetImage();
        void SetOutputColorSpace(ColorSpace colorSpace);
    }
}
