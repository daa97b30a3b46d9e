using System.Runtime.InteropServices;
namespace FenleRel.Internal.ACSWrappers
{
    /// <summary>
    /// Mirrors C struct tm: tm_mon is 0 to 11 and tm_year counts from 1900, so 2024 is 124.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Tm
    {
        public int tm_sec;
        public int tm_min;
        public int tm_hour;
        public int tm_mday;
        public int tm_mon;
        public int tm_year;
        public int tm_wday;
        public int tm_yday;
        public int tm_isdst;
    }
}
