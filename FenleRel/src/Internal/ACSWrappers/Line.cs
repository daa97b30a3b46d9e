/*
 * Sequential native line: coordinate and orientation as private ints.
 */
using System.Runtime.InteropServices;
namespace FenleRel.Internal.ACSWrappers
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct Line
    {
        private int Coordinate;
        private int Orientation;
    }
}
