/*
 * Drives a RendererACS reached through Colorizer.AsRenderer; Update, the output color space and
 * image retrieval pass straight through.
 */
using FenleRel.Interfaces.Live;
using FenleRel.Internal.ACSWrappers;

namespace FenleRel.Image;

public class Renderer : Interfaces.Image.IRenderer
{
    private readonly RendererACS rendererACS;

    internal Renderer(RendererACS renderer)
    {
        rendererACS = renderer;
    }

    public void Update()
    {
        rendererACS.Update();
    }

    /// <summary>
    /// Wraps the wrapper's current image in a new ImageBuffer on each call.
    /// </summary>
    public ImageBuffer GetImage()
    {
        return new ImageBuffer(rendererACS.GetImage());
    }

    public void SetOutputColorSpace(ColorSpace colorSpace)
    {
        rendererACS.SetOutputColorSpace(colorSpace);
    }
}
