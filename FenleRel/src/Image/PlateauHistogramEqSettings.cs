/*
 * Plain value struct grouping the tuning values for plateau histogram equalization colour
 * distribution.
 */
namespace FenleRel.Image
{
    public struct PlateauHistogramEqSettings
    {
        public ColorDistributionMode Mode;
        public float MaxGain;
        public float PercentPerBin;
        public float LinearPercent;
        public float OutlierPercent;
        public float Gamma;
    }
}
