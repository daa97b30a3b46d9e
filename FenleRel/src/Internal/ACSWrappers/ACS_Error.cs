/*
 * Sequential-layout native error: an int code plus a pointer-sized category.
 */
using System.Runtime.InteropServices;
namespace FenleRel.Internal.ACSWrappers
{
    [StructLayout(LayoutKind.Sequential)]
    public struct ACS_Error
    {
        public int code;
        public nint category;
    }
}
