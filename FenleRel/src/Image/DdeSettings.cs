/*
 * Value struct exchanged with ThermalImage's Dde getter and setter: a mode, nested plateau
 * settings and three float values.
 */
namespace FenleRel.Image;

public struct DdeSettings
{
    public ColorDistributionMode Mode;
    public PlateauHistogramEqSettings PlateauHistogramEqSettings; 
    public Single DetailToBackground;
    public Single SmoothingFactor;
    public Single DetailHeadroom;
}
