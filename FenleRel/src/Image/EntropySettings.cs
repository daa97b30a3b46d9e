/*
 * Same field layout as DdeSettings, but exchanged through ThermalImage's entropy getter and
 * setter.
 */
namespace FenleRel.Image;

public struct EntropySettings
{
    public ColorDistributionMode Mode;
    public PlateauHistogramEqSettings PlateauHistogramEqSettings;
    public Single DetailToBackground;
    public Single SmoothingFactor;
    public Single DetailHeadroom;
}
