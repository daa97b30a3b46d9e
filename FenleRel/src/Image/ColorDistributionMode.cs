/*
 * Color distribution choices; they are unnumbered, so TemperatureLinear is 0 and Fsx is 7.
 */
namespace FenleRel.Image;

public enum ColorDistributionMode
{
    TemperatureLinear,
    HistogramEqualization,
    SignalLinear,
    PlateauHistogramEqualization,
    DigitalDetailEnhancement,
    Entropy,
    AdaptiveDetailEnhancement,
    Fsx,
}
