/*
 * Wraps the ImageColorizerACS that ThermalImage.GetImageColorizer builds; AsColorizer returns a
 * new Colorizer over it on each call.
 */
using FenleRel.Interfaces.Image;
using FenleRel.Internal.ACSWrappers;

namespace FenleRel.Image;

public class ImageColorizer : IImageColorizer
{
    private readonly ImageColorizerACS imageColorizerACS;

    internal ImageColorizer(ImageColorizerACS imageColorizer)
    {
        imageColorizerACS = imageColorizer;
    }

    public IColorizer AsColorizer()
    {
        return new Colorizer(imageColorizerACS.AsColorizer());
    }
}
