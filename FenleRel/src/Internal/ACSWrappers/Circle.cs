/*
 * Sequential native circle: x, y and radius as private ints.
 */
using System.Runtime.InteropServices;
namespace FenleRel.Internal.ACSWrappers
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct Circle
    {
        int x;
        int y;
        int radius;
    }
}
