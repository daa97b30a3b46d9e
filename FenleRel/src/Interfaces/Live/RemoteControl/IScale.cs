/*
 * Remote scale contract, separate from the image IScale: auto-adjust flag, scale min and max as
 * ThermalValue, and an active flag, each with get, set and Task forms.
 */
using System.Threading.Tasks;
using FenleRel.Internal.ACSWrappers;
namespace FenleRel.Interfaces.Live.RemoteControl
{
    public interface IScale
    {
        bool GetAutoAdjust();
        Task<bool> GetAutoAdjustAsync();
        void SetAutoAdjust(bool newValue);
        Task SetAutoAdjustAsync(bool newValue);

        /// <summary>
        /// Min and max are set one call at a time, so the camera sees an intermediate pair whenever
        /// both bounds change.
        /// </summary>
        ThermalValue GetScaleMin();
        Task<ThermalValue> GetScaleMinAsync();
        void SetScaleMin(ThermalValue newValue);
        Task SetScaleMinAsync(ThermalValue newValue);

        ThermalValue GetScaleMax();
        Task<ThermalValue> GetScaleMaxAsync();
        void SetScaleMax(ThermalValue newValue);
        Task SetScaleMaxAsync(ThermalValue newValue);

        bool GetScaleActive();
        Task<bool> GetScaleActiveAsync();
        void SetScaleActive(bool newValue);
        Task SetScaleActiveAsync(bool newValue);
    }
}
