/*
 * Plain value struct of tuning parameters exchanged with ThermalImage's GetAdeSettings and
 * SetAdeSettings, with Mode naming the distribution mode.
 */
namespace FenleRel.Image;

public struct AdeSettings
{
    public ColorDistributionMode Mode;
    public float AlphaNoise;
    public float BetaLf;
    public float BetaHf;
    public float BetaMix;
    public float HpBlendingAmount;
    public float LowLimit;
    public float HighLimit;
    public float HeadRoom;
    public float FootRoom;
    public float Gain;
    public float LinearMix;
}
