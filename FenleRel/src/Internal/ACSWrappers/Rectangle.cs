/*
 * Sequential native rectangle with x, y, width and height as ints, in that order.
 */
using System.Runtime.InteropServices;
namespace FenleRel.Internal.ACSWrappers
{
    [StructLayout(LayoutKind.Sequential)]
    public struct Rectangle
    {
        public int x;
        public int y;
        public int width;
        public int height;
    }
}
