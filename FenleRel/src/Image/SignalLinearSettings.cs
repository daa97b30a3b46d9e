/*
 * Value struct carrying only the colour distribution mode for signal-linear mapping.
 */
namespace FenleRel.Image
{
    public struct SignalLinearSettings
    {
        public ColorDistributionMode Mode;
    }
}
