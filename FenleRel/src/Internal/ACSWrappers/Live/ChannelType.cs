/*
 * Channel types; Ir is zero and therefore the default.
 */
namespace FenleRel.Internal.ACSWrappers.Live
{
    public enum ChannelType
    {
        Ir,
        Visual,
        Fusion
    }
}
