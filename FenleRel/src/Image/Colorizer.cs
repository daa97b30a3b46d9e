/*
 * Exposes a ColorizerACS through IColorizer: the auto-scale and render-scale flags, the
 * temperature range and the scale image pass straight through to the wrapper, and AsRenderer hands
 * out a Renderer built from the wrapper's own renderer.
 */
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Image;

namespace FenleRel.Image;

public class Colorizer : Interfaces.Image.IColorizer
{
    private readonly ColorizerACS colorizerACS;

    internal Colorizer(ColorizerACS colorizer)
    {
        colorizerACS = colorizer;
    }

    public bool IsAutoScale()
    {
        return colorizerACS.IsAutoScale();
    }

    public void SetAutoScale(bool autoscale)
    {
        colorizerACS.SetAutoScale(autoscale);
    }

    public TemperatureRange GetTemperatureRange()
    {
        return colorizerACS.GetTemperatureRange();
    }

    /// <summary>
    /// Each call wraps a new ImageBuffer around whatever scale image the wrapper returns.
    /// </summary>
    public Interfaces.Image.IImageBuffer GetScaleImage()
    {
        return new ImageBuffer(colorizerACS.GetScaleImage());
    }

    public bool IsRenderScale()
    {
        return colorizerACS.IsRenderScale();
    }

    public void SetRenderScale(bool renderScale)
    {
        colorizerACS.SetRenderScale(renderScale);
    }

    /// <summary>
    /// Makes a new Renderer on each call; Update and GetImage are reached through it, not through
    /// this class.
    /// </summary>
    public Interfaces.Image.IRenderer AsRenderer()
    {
        return new Renderer(colorizerACS.AsRenderer());
    }
}
