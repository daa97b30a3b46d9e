/*
 * Sequential native point with public int x and y.
 */
using System.Runtime.InteropServices;
namespace FenleRel.Internal.ACSWrappers
{
    [StructLayout(LayoutKind.Sequential)]
    public struct Point
    {
        public int x;
        public int y;
    }
}
