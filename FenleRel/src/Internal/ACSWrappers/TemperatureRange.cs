/*
 * Sequential native pair of ThermalValue bounds, min then max.
 */
using System.Runtime.InteropServices;
namespace FenleRel.Internal.ACSWrappers
{
    [StructLayout(LayoutKind.Sequential)]
    public struct TemperatureRange
    {
        public ThermalValue min;
        public ThermalValue max;
    }
}
