/*
 * Internal operating modes; Operational is zero and therefore the default.
 */
namespace FenleRel.Internal.ACSWrappers.Live
{
    internal enum OperatingMode
    {
        Operational,
        Upgrade
    }
}
