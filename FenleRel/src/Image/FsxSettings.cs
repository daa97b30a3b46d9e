/*
 * Value struct exchanged with ThermalImage's Fsx getter and setter: a mode, a float and a ushort.
 */
namespace FenleRel.Image;

public struct FsxSettings
{
    public ColorDistributionMode Mode;
    public float SigmaR;
    public ushort Alpha;
}
