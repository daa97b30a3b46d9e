/*
 * Measurement value kinds; Average is explicitly zero, followed by Min and Max.
 */
namespace FenleRel.Internal.ACSWrappers.Live
{
    internal enum RemoteMeasurementValueType
    {
        Average = 0,
        Min,
        Max
    }
}
