/*
 * Reads and changes single measurement calculation flags by forwarding an int to the
 * MeasurementCalcMaskFlagsACS it was given.
 */
using FenleRel.Internal.ACSWrappers.Live;

namespace FenleRel.Live;

public class MeasurementCalcMaskFlags
{
    private readonly MeasurementCalcMaskFlagsACS measurementCalcMaskFlagsACS;

    internal MeasurementCalcMaskFlags(MeasurementCalcMaskFlagsACS measurementCalcMaskFlags)
    {
        measurementCalcMaskFlagsACS = measurementCalcMaskFlags;
    }

    /// <summary>
    /// Lists bit values for reference; the enum is private, so code outside this class cannot name
    /// them and passes raw ints to the methods below.
    /// </summary>
    [Flags]
    private enum MeasurementCalcMask : uint
    {
        Temp = 0x00000002,
        Max = 0x00000004,
        Maxpos = 0x00000008,
        Min = 0x00000010,
        Minpos = 0x00000020,
        Avg = 0x00000040,
        Sdev = 0x00000080,
        Median = 0x00000100,
        Iso = 0x00000400,
        Dimension = 0x00002000
    }

    public bool IsSet(int flag)
    {
        return measurementCalcMaskFlagsACS.IsSet(flag);
    }

    public void Set(int flag)
    {
        measurementCalcMaskFlagsACS.Set(flag);
    }

    public void Reset(int flag)
    {
        measurementCalcMaskFlagsACS.Reset(flag);
    }
}
