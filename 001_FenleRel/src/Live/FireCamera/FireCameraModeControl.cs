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

    public bool GetVisible()
    {
        return modeControl.GetVisible();
    }

    public Task<bool> GetVisibleAsync()
    {
        return TaskWrapper.CreateTask<bool>(modeControl.GetVisible);
    }

    public void SetVisible(bool value)
    {
        modeControl.SetVisible(value);
    }

    /// <summary>
    /// The task is dropped, so a failure is not reported to the caller.
    /// </summary>
    public void SetVisibleAsync(bool value)
    {
        _ = TaskWrapper.CreateTask<bool>(modeControl.SetVisible, value);
    }

    public bool GetAvailable()
    {
        return modeControl.Available();
    }

    public Task<bool> GetAvailableAsync()
    {
        return TaskWrapper.CreateTask<bool>(modeControl.Available);
    }

    public FireCameraTemperatureRange GetRange()
    {
        return modeControl.GetRange();
    }

    public Task<FireCameraTemperatureRange> GetRangeAsync()
    {
        return TaskWrapper.CreateTask<FireCameraTemperatureRange>(modeControl.GetRange);
    }

    public void SetRange(FireCameraTemperatureRange range)
    {
        modeControl.SetRange(range);
    }

    public Task SetRangeAsync(FireCameraTemperatureRange range)
    {
        return TaskWrapper.CreateTask<FireCameraTemperatureRange>(modeControl.SetRange, range);
    }

    public List<FireCameraTemperatureRange> GetAvailableRanges()
    {
        return modeControl.AvailableRanges();
    }

    public Task<List<FireCameraTemperatureRange>> GetAvailableRangesAsync()
    {
        return TaskWrapper.CreateTask<List<FireCameraTemperatureRange>>(modeControl.AvailableRanges);
    }
}
