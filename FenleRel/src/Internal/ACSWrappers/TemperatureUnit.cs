/*
 * Temperature units; Celsius is zero and therefore the default.
 */
namespace FenleRel.Internal.ACSWrappers
{
    public enum TemperatureUnit
    {
        Celsius,
        Fahrenheit,
        Kelvin
    }
}
