/*
 * Battery charge as an int percentage, in sync and Task form.
 */
using System.Threading.Tasks;
namespace FenleRel.Interfaces.Live.RemoteControl
{
    public interface IBattery
    {
        int GetBatteryPercentage();
        Task<int> GetBatteryPercentageAsync();
    }
}
