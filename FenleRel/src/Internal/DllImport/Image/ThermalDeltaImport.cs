/*
 * Declares the thermal delta record and three native conversions that each take one delta by value
 * and return a new one. That lets a delta from ACS_MeasurementDelta_getDeltaValue be expressed in
 * Celsius, Kelvin or Fahrenheit.
 */
using System.Runtime.InteropServices;

namespace FenleRel.Internal.DllImport.Image
{
    internal class ThermalDeltaImport
    {


        /// <summary>
        /// The double sits at offset 0 and the two ints at 8 and 12, giving 16 bytes with no
        /// padding. The struct is blittable, so it is copied unchanged.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct ACS_ThermalDelta
        {
            private double value;
            private int unit;
            private int state;
        };
        /// <summary>
        /// CharSet.Auto has no effect here, because no string or char crosses the boundary.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern ACS_ThermalDelta ACS_ThermalDelta_asCelsius(ACS_ThermalDelta delta);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern ACS_ThermalDelta ACS_ThermalDelta_asKelvin(ACS_ThermalDelta delta);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        internal static extern ACS_ThermalDelta ACS_ThermalDelta_asFahrenheit(ACS_ThermalDelta delta);
    }
}
