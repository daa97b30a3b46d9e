/*
 * Sequential three-byte colour with fields Y, Cb and Cr in that order.
 */
using System.Runtime.InteropServices;
namespace FenleRel.Internal.ACSWrappers.Image
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct Ycbcr
    {
        byte Y;
        byte Cb;
        byte Cr;
    }
}
