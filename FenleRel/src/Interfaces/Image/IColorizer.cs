/*
 * Colorizer contract: toggles auto-scale and scale rendering, exposes a temperature range and a
 * scale image, and converts itself to a renderer.
 */
using FenleRel.Image;
namespace FenleRel.Interfaces.Image
{
    public interface IColorizer
    {
        bool IsAutoScale();
        void SetAutoScale(bool autoscale);
        FenleRel.Internal.ACSWrappers.TemperatureRange GetTemperatureRange();
        IImageBuffer GetScaleImage();

        bool IsRenderScale();
        void SetRenderScale(bool renderScale);

        IRenderer AsRenderer();
    }
}
