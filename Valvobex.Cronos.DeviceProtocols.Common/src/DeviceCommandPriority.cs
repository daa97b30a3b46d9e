/*
 * The priority of a device command, from LOW to HIGH.
 */
namespace Valvobex.Cronos.DeviceProtocols.Common
{
    public enum DeviceCommandPriority
    {
        LOW,
        NORMAL,
        HIGH
    }
}
