/*
 * Wraps one FireCameraModeControlACS, handed in by FireCameraControl's mode accessors. Each
 * synchronous member forwards straight to it. The Async getters and SetRangeAsync run the callback
 * overloads through TaskWrapper, so their tasks end on the native success or error callback.
 */
using FenleRel.Interfaces.Live.FireCamera;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.FireCamera;
using FenleRel.Internal.Utils;

namespace FenleRel.Live.FireCamera;

/// <summary>
/// Visibility, availability and temperature range of one fire camera mode.
/// </summary>
public class FireCameraModeControl : IFireCameraModeControl
{
    private readonly FireCameraModeControlACS modeControl;

    internal FireCameraModeControl(FireCameraModeControlACS modeControl)
    {
        this.modeControl = modeControl;
    }

    public bool GetVisible() => modeControl.GetVisible();

    public Task<bool> GetVisibleAsync() => TaskWrapper.CreateTask<bool>(modeControl.GetVisible);

    public void SetVisible(bool value) => modeControl.SetVisible(value);

    public void SetVisibleAsync(bool value) => _ = TaskWrapper.CreateTask<bool>(modeControl.SetVisible, value);

    /// <summary>
    /// Availability is read-only: there is no setter, and the ACS method is Available, not
    /// GetAvailable.
    /// </summary>
    public bool GetAvailable() => modeControl.Available();

    public Task<bool> GetAvailableAsync() => TaskWrapper.CreateTask<bool>(modeControl.Available);

    public FireCameraTemperatureRange GetRange() => modeControl.GetRange();

    public Task<FireCameraTemperatureRange> GetRangeAsync() =>
        TaskWrapper.CreateTask<FireCameraTemperatureRange>(modeControl.GetRange);

    public void SetRange(FireCameraTemperatureRange range) => modeControl.SetRange(range);

    /// <summary>
    /// The range is bound as the value, so the call becomes modeControl.SetRange(range,
    /// onCompletion, onError).
    /// </summary>
    public Task SetRangeAsync(FireCameraTemperatureRange range) =>
        TaskWrapper.CreateTask<FireCameraTemperatureRange>(modeControl.SetRange, range);

    public List<FireCameraTemperatureRange> GetAvailableRanges() => modeControl.AvailableRanges();

    public Task<List<FireCameraTemperatureRange>> GetAvailableRangesAsync() =>
        TaskWrapper.CreateTask<List<FireCameraTemperatureRange>>(modeControl.AvailableRanges);
}
