/*
 * Fusion span levels with explicit, non-contiguous values.
 */
namespace FenleRel.Internal.ACSWrappers.Live
{
    public enum FusionSpanLevel
    {
        Dc = 0,
        Ir = 1,
        ThermalFusion = 7
    }
}
