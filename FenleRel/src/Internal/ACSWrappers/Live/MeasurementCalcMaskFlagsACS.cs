/*
 * Wraps a native mask of measurement calculation flags, so callers can test, set or clear one flag
 * at a time by its integer value, and checks the native error status after each call.
 */
using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Live;

namespace FenleRel.Internal.ACSWrappers.Live;

internal class MeasurementCalcMaskFlagsACS
{
    private readonly nint nativeFlags;

    internal bool IsSet(int flag)
    {
        var isSet = RemoteMeasurementsImport.ACS_MeasurementCalcMaskFlags_isSet(nativeFlags, flag);
        ErrorException.CheckExceptionStatus();
        return isSet;
    }

    internal void Set(int flag)
    {
        RemoteMeasurementsImport.ACS_MeasurementCalcMaskFlags_set(nativeFlags, flag);
        ErrorException.CheckExceptionStatus();
    }

    /// <summary>
    /// Clears the given flag, the opposite of Set.
    /// </summary>
    internal void Reset(int flag)
    {
        RemoteMeasurementsImport.ACS_MeasurementCalcMaskFlags_reset(nativeFlags, flag);
        ErrorException.CheckExceptionStatus();
    }
}
