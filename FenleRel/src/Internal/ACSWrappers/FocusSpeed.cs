/*
 * Focus speeds with explicit uint values; the default of zero matches no member.
 */
namespace FenleRel.Internal.ACSWrappers
{
    public enum FocusSpeed : uint
    {
        Slow = 1,
        Fast = 10,
        Faster = 50,
        Fastest = 100,
    }
}
