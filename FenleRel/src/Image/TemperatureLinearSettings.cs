/*
 * Value struct carrying only the colour distribution mode for temperature-linear mapping.
 */
namespace FenleRel.Image
{
    public struct TemperatureLinearSettings
    {
        public ColorDistributionMode Mode;
    }
}
