/*
 * Colour spaces with fixed explicit values; Undefined is zero and therefore the default.
 */
namespace FenleRel.Internal.ACSWrappers
{
    public enum ColorSpace
    {
        Undefined = 0,
        RGB = 3,
        RGBA = 4,
        BGR = 5,
        BGRA = 6
    };
}
