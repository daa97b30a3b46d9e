/*
 * Compression levels; Lossless comes first and is therefore the default value.
 */
namespace FenleRel.Internal.ACSWrappers
{
    public enum CompressMethod
    {
        Lossless,
        Medium,
        Hard
    }
}
