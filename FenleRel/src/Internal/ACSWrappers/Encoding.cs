/*
 * Encoding choices; KeepOrigin is zero and therefore the default value.
 */
namespace FenleRel.Internal.ACSWrappers
{
    public enum Encoding
    {
        KeepOrigin,
        Compress,
        Uncompress
    }
}
