/*
 * Holds only Mode; it is returned by ThermalImage's histogram equalization getter.
 */
namespace FenleRel.Image;

public struct HistogramEqualizationSettings
{
    public ColorDistributionMode Mode;
}
