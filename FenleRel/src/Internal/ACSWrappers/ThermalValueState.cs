/*
 * Thermal value states; Invalid is zero, so a default value reads as Invalid.
 */
namespace FenleRel.Internal.ACSWrappers
{
    public enum ThermalValueState
    {
        Invalid,
        Ok,
        Overflow,
        Underflow,
        Outside,
        Warning,
        Unstable,
        Delta
    }
}
