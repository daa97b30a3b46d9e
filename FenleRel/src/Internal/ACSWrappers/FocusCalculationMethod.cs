/*
 * Focus calculation methods; Contrast is zero and therefore the default.
 */
namespace FenleRel.Internal.ACSWrappers
{
    public enum FocusCalculationMethod
    {
        Contrast,
        Laser,
        Automatic
    }
}
