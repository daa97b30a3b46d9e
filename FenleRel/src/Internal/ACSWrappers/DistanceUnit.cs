/*
 * Distance units; Meter is zero and therefore the default.
 */
namespace FenleRel.Internal.ACSWrappers
{
    public enum DistanceUnit
    {
        Meter,
        Feet,
    };
}
