/*
 * Log levels with ascending values from Off at zero to Trace.
 */
namespace FenleRel.Internal.ACSWrappers
{
    public enum LogLevel
    {
        Off = 0,
        Error,
        Warn,
        Info,
        Debug,
        Trace
    }
}
