/*
 * Defines managed mirrors of two native structs, a temperature reading with its unit and validity
 * state and a fire camera's temperature range, plus extension methods that hand a reading to the
 * native library for unit conversion or text formatting. Format checks the native error status
 * after its call and turns a failure into an exception.
 */
using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Tools;
using System;
using System.Globalization;
using System.Runtime.InteropServices;

namespace FenleRel.Internal.ACSWrappers;

public struct ThermalValue
{
    public double value;
    /// <summary>
    /// I4 marshals the enum as a four-byte integer in the native layout.
    /// </summary>
    [MarshalAs(UnmanagedType.I4)]
    public TemperatureUnit unit;
    public ThermalValueState state;

    public ThermalValue(double value, TemperatureUnit unit)
    {
        state = ThermalValueState.Ok;
        this.unit = unit;
        this.value = value;
    }

    /// <summary>
    /// A true flag means the value is invalid, so ThermalValue(20.5, true, unit) gets state Invalid
    /// and false gets Ok.
    /// </summary>
    public ThermalValue(double value, bool state, TemperatureUnit unit)
    {
        this.state = state ? ThermalValueState.Invalid : ThermalValueState.Ok;
        this.unit = unit;
        this.value = value;
    }
    /// <summary>
    /// The int is cast to ThermalValueState without a range check, so a number with no named member
    /// is kept as is.
    /// </summary>
    public ThermalValue(double value, int state, TemperatureUnit unit)
    {
        this.state = (ThermalValueState)state;
        this.unit = unit;
        this.value = value;

    }

    /// <summary>
    /// Uses the invariant culture so output does not depend on the machine: 21.5 in Celsius prints
    /// as 21.5°C.
    /// </summary>
    public override string ToString()
    {
        return this.value.ToString(CultureInfo.InvariantCulture)+this.unit.ToPrintString();
    }

    /// <summary>
    /// A null culture falls back to the invariant one; with format "F1", 21.46 in Celsius gives
    /// 21.5°C.
    /// </summary>
    public string ToString(string valueFormat, CultureInfo cultureInfo = null)
    {
        return this.value.ToString(valueFormat,cultureInfo ?? CultureInfo.InvariantCulture) + this.unit.ToPrintString();
    }

}

public struct FireCameraTemperatureRange
{
    public int min;
    public int max;

    /// <summary>
    /// I1 marshals the bool as a single byte in the native struct.
    /// </summary>
    [MarshalAs(UnmanagedType.I1)]
    /**
     * \brief If the auto-range algorithm is on
     */
    public bool isAutoRange;

    /// <summary>
    /// The camera's id of this range; it follows isAutoRange in the native struct too.
    /// </summary>
    public int rangeID;

    public override string ToString()
    {
        // Example: min 0 and max 150 with auto-range on print as auto_<0>-<150>.
        return $"{(isAutoRange?"auto_":"")}<{min}>-<{max}>";
    }

    /// <summary>
    /// rangeID takes no part in the comparison, so ranges that differ only in id are equal;
    /// GetHashCode uses the same three fields to match.
    /// </summary>
    public override bool Equals( Object obj )
    {
        if ( !( obj is FireCameraTemperatureRange ) )
        {
            return false;
        }


        FireCameraTemperatureRange o = (FireCameraTemperatureRange)obj;

        return min == o.min &&
            max == o.max &&
            isAutoRange == o.isAutoRange;
    }

    public override int GetHashCode() => HashCode.Combine( min, max, isAutoRange );
}

public static class ThermalValueExtensions
{
    /// <summary>
    /// The ref receiver means these can only be called on a variable; the converted reading comes
    /// back from native code as a new value.
    /// </summary>
    public static ThermalValue AsCelcius( this ref ThermalValue tv )
    {
        return ThermalValueImport.ACS_ThermalValue_asCelsius( tv );
    }

    public static ThermalValue AsFahrenheit( this ref ThermalValue tv )
    {
        return ThermalValueImport.ACS_ThermalValue_asFahrenheit( tv );
    }

    public static ThermalValue AsKelvin( this ref ThermalValue tv )
    {
        return ThermalValueImport.ACS_ThermalValue_asKelvin( tv );
    }

    public static string Format( this ref ThermalValue tv )
    {

        var res=PropertyACS.GetString( ThermalValueImport.ACS_ThermalValue_format( tv ), true );
        ErrorException.CheckExceptionStatus();
        return res;

    }
}
