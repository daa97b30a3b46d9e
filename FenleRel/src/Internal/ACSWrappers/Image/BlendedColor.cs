/*
 * Sequential-layout native pair: a BlendingMode from IsothermImport followed by a Ycbcr colour,
 * marshalled in that order.
 */
using System.Runtime.InteropServices;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.DllImport.Image;
namespace FenleRel.Internal.ACSWrappers.Image
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct BlendedColor
    {
        internal IsothermImport.BlendingMode mode;
        internal Ycbcr color;
    }
}
