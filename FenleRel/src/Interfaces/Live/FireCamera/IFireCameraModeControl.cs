/*
 * Per-mode control contract for visibility, availability and temperature range, each with a
 * Task-returning variant. Availability has no setter, so it can only be read. GetAvailableRanges
 * returns a list of the same range type that SetRange accepts.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Live;
namespace FenleRel.Interfaces.Live.FireCamera
{
    public interface IFireCameraModeControl
    {
        bool GetVisible();
        Task<bool> GetVisibleAsync();
        void SetVisible(bool value);
        void SetVisibleAsync(bool value);
        
        bool GetAvailable();
        Task<bool> GetAvailableAsync();

        FireCameraTemperatureRange GetRange();
        Task<FireCameraTemperatureRange> GetRangeAsync();
        void SetRange(FireCameraTemperatureRange range);
        Task SetRangeAsync(FireCameraTemperatureRange range);

        List<FireCameraTemperatureRange> GetAvailableRanges();
        Task<List<FireCameraTemperatureRange>> GetAvailableRangesAsync();
    }
}
