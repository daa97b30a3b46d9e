/*
 * Exposes an object as an IColorizer through one conversion method.
 */
using FenleRel.Interfaces.Live;
namespace FenleRel.Interfaces.Image
{
    public interface IImageColorizer
    {
        IColorizer AsColorizer();
    }
}
