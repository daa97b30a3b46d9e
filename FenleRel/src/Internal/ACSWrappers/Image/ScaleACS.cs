/*
 * Wraps a native scale handle, such as the one from ThermalImageACS.GetScale, and sets or reads
 * its minimum and maximum, checking the error status after each call.
 */
using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Image;

namespace FenleRel.Internal.ACSWrappers.Image;

internal class ScaleACS
{
    private readonly nint nativeScale;

    public ScaleACS(nint scale)
    {
        nativeScale = scale;
    }

    /// <summary>
    /// Both bounds go to native code in one call, and no order between min and max is checked here.
    /// </summary>
    internal void SetScale(ThermalValue min, ThermalValue max)
    {
        ThermalImageImport.ACS_Scale_setScale(nativeScale, min, max);
        ErrorException.CheckExceptionStatus();
    }

    internal ThermalValue GetMin()
    {
        var min = ThermalImageImport.ACS_Scale_getScaleMin(nativeScale);
        ErrorException.CheckExceptionStatus();
        return min;
    }

    internal ThermalValue GetMax()
    {
        var max = ThermalImageImport.ACS_Scale_getScaleMax(nativeScale);
        ErrorException.CheckExceptionStatus();
        return max;
    }
}
