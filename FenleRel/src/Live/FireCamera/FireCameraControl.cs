/*
 * Exposes the fire camera settings of one connected camera as pairs of calls. Each synchronous
 * member forwards straight to the wrapped FireCameraControlACS. Each Async member hands the
 * matching callback overload to TaskWrapper, so its task ends when the callback reports success or
 * an error. Mode members wrap the per-mode controls in new FireCameraModeControl objects, and the
 * importer and exporter are taken from the parent camera, not from the control.
 */
using FenleRel.Interfaces.Live.FireCamera;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.FireCamera;
using FenleRel.Internal.Utils;

namespace FenleRel.Live.FireCamera;

/// <summary>
/// Fire camera settings of a connected camera; the boot logo importer and exporter come from the
/// parent camera.
/// </summary>
public class FireCameraControl : IFireCameraControl
{
    /// <summary>
    /// Kept only to hand out the parent's boot logo importer and exporter.
    /// </summary>
    private readonly Camera parent;
    private readonly FireCameraControlACS control;

    internal FireCameraControl(Camera parent, RemoteControlACS remoteControl)
    {
        this.parent = parent;
        // The control is fetched once here, so every later call goes to the same
        // FireCameraControlACS object.
        control = remoteControl.FireCameraControl;
    }

    public TemperatureUnit GetUITemperatureUnit() => control.GetUITemperatureUnit();
    /// <summary>
    /// The type argument names the result type, which picks the TaskWrapper overload whose action
    /// takes a result callback; the ACS method group then resolves to its callback form.
    /// </summary>
    public Task<TemperatureUnit> GetUITemperatureUnitAsync() => TaskWrapper.CreateTask<TemperatureUnit>(control.GetUITemperatureUnit);
    public void SetUITemperatureUnit(TemperatureUnit unit) => control.SetUITemperatureUnit(unit);
    /// <summary>
    /// Here the type argument is the value's type, which picks the overload that binds it:
    /// SetUITemperatureUnitAsync(unit) ends up as control.SetUITemperatureUnit(unit, onCompletion,
    /// onError).
    /// </summary>
    public Task SetUITemperatureUnitAsync(TemperatureUnit unit) => TaskWrapper.CreateTask<TemperatureUnit>(control.SetUITemperatureUnit, unit);

    public FireCamera.TimeDisplayFormat GetUITimeFormat() => control.GetUITimeFormat();
    public Task<FireCamera.TimeDisplayFormat> GetUITimeFormatAsync() => TaskWrapper.CreateTask<FireCamera.TimeDisplayFormat>(control.GetUITimeFormat);
    public void SetUITimeFormat(FireCamera.TimeDisplayFormat format) => control.SetUITimeFormat(format);
    public Task SetUITimeFormatAsync(FireCamera.TimeDisplayFormat format) => TaskWrapper.CreateTask<FireCamera.TimeDisplayFormat>(control.SetUITimeFormat, format);

    public string GetUIDateFormat() => control.GetUIDateFormat();
    public Task<string> GetUIDateFormatAsync() => TaskWrapper.CreateTask<string>(control.GetUIDateFormat);
    public void SetUIDateFormat(string format) => control.SetUIDateFormat(format);
    public Task SetUIDateFormatAsync(string format) => TaskWrapper.CreateTask<string>(control.SetUIDateFormat, format);

    /// <summary>
    /// The mode is nullable; a null from the control passes through unchanged.
    /// </summary>
    public FireCamera.Mode? GetCurrentUIMode() => control.GetCurrentUIMode();
    public Task<FireCamera.Mode?> GetCurrentUIModeAsync() => TaskWrapper.CreateTask<FireCamera.Mode?>(control.GetCurrentUIMode);
    public void ChangeUIMode(FireCamera.Mode modeName) => control.ChangeUIMode(modeName);
    /// <summary>
    /// The value is bound as a non-nullable Mode, unlike the getter's Mode?.
    /// </summary>
    public Task ChangeUIModeAsync(FireCamera.Mode modeName) => TaskWrapper.CreateTask<FireCamera.Mode>(control.ChangeUIMode, modeName);

    public FireCamera.HotSpotShape GetHotSpotShape() => control.GetHotSpotShape();
    public Task<FireCamera.HotSpotShape> GetHotSpotShapeAsync() => TaskWrapper.CreateTask<FireCamera.HotSpotShape>(control.GetHotSpotShape);
    public void SetHotSpotShape(FireCamera.HotSpotShape hotSpotShape) => control.SetHotSpotShape(hotSpotShape);
    public Task SetHotSpotShapeAsync(FireCamera.HotSpotShape hotSpotShape) => TaskWrapper.CreateTask<FireCamera.HotSpotShape>(control.SetHotSpotShape, hotSpotShape);

    public FireCamera.TemperatureIndicator GetTemperatureIndicator() => control.GetTemperatureIndicator();
    public Task<FireCamera.TemperatureIndicator> GetTemperatureIndicatorAsync() => TaskWrapper.CreateTask<FireCamera.TemperatureIndicator>(control.GetTemperatureIndicator);
    public void SetTemperatureIndicator(FireCamera.TemperatureIndicator indicator) => control.SetTemperatureIndicator(indicator);
    public Task SetTemperatureIndicatorAsync(FireCamera.TemperatureIndicator indicator) => TaskWrapper.CreateTask<FireCamera.TemperatureIndicator>(control.SetTemperatureIndicator, indicator);

    public FireCamera.TriggerBehaviour GetTriggerBehaviour() => control.GetTriggerBehaviour();
    public Task<FireCamera.TriggerBehaviour> GetTriggerBehaviourAsync() => TaskWrapper.CreateTask<FireCamera.TriggerBehaviour>(control.GetTriggerBehaviour);
    public void SetTriggerBehaviour(FireCamera.TriggerBehaviour behaviour) => control.SetTriggerBehaviour(behaviour);
    public Task SetTriggerBehaviourAsync(FireCamera.TriggerBehaviour behaviour) => TaskWrapper.CreateTask<FireCamera.TriggerBehaviour>(control.SetTriggerBehaviour, behaviour);

    /// <summary>
    /// Maps each of the eight modes to its accessor; any other value, such as an undefined number
    /// cast to Mode, throws ArgumentOutOfRangeException. Every call builds a new wrapper.
    /// </summary>
    public FireCameraModeControl GetModeControl(FireCamera.Mode mode)
    {
        return mode switch
        {
            FireCamera.Mode.Nfpa => Nfpa(),
            FireCamera.Mode.NfpaBw => NfpaBw(),
            FireCamera.Mode.Fire => Fire(),
            FireCamera.Mode.SearchRescue => SearchRescue(),
            FireCamera.Mode.HeatDetect => HeatDetect(),
            FireCamera.Mode.ColdDetect => ColdDetect(),
            FireCamera.Mode.Inspect => Inspect(),
            FireCamera.Mode.Custom => Custom(),
            _ => throw new ArgumentOutOfRangeException(nameof(mode))
        };
    }

    /// <summary>
    /// Each accessor wraps whatever the control returns in a new FireCameraModeControl, so two
    /// calls give two distinct wrappers.
    /// </summary>
    public FireCameraModeControl Nfpa() => new(control.Nfpa());
    public FireCameraModeControl NfpaBw() => new(control.NfpaBw());
    public FireCameraModeControl Fire() => new(control.Fire());
    public FireCameraModeControl SearchRescue() => new(control.SearchRescue());
    public FireCameraModeControl HeatDetect() => new(control.HeatDetect());
    public FireCameraModeControl ColdDetect() => new(control.ColdDetect());
    public FireCameraModeControl Inspect() => new(control.Inspect());
    public FireCameraModeControl Custom() => new(control.Custom());

    /// <summary>
    /// The custom mode temperatures are passed through with no range check here, in the same sync
    /// and async pattern as the settings above.
    /// </summary>
    public double GetCustomModeIsoAboveHighT() => control.GetCustomModeIsoAboveHighT();
    public Task<double> GetCustomModeIsoAboveHighTAsync() => TaskWrapper.CreateTask<double>(control.GetCustomModeIsoAboveHighT);
    public void SetCustomModeIsoAboveHighT(double highT) => control.SetCustomModeIsoAboveHighT(highT);
    public Task SetCustomModeIsoAboveHighTAsync(double highT) => TaskWrapper.CreateTask<double>(control.SetCustomModeIsoAboveHighT, highT);

    public double GetCustomModeIsoLinkedHighT() => control.GetCustomModeIsoLinkedHighT();
    public Task<double> GetCustomModeIsoLinkedHighTAsync() => TaskWrapper.CreateTask<double>(control.GetCustomModeIsoLinkedHighT);
    public void SetCustomModeIsoLinkedHighT(double highT) => control.SetCustomModeIsoLinkedHighT(highT);
    public Task SetCustomModeIsoLinkedHighTAsync(double highT) => TaskWrapper.CreateTask<double>(control.SetCustomModeIsoLinkedHighT, highT);

    public double GetCustomModeIsoLinkedLowT() => control.GetCustomModeIsoLinkedLowT();
    public Task<double> GetCustomModeIsoLinkedLowTAsync() => TaskWrapper.CreateTask<double>(control.GetCustomModeIsoLinkedLowT);
    public void SetCustomModeIsoLinkedLowT(double lowT) => control.SetCustomModeIsoLinkedLowT(lowT);
    public Task SetCustomModeIsoLinkedLowTAsync(double lowT) => TaskWrapper.CreateTask<double>(control.SetCustomModeIsoLinkedLowT, lowT);

    /// <summary>
    /// Builds a new FileReference around the control's reference on each call; the importer and
    /// exporter take such a reference.
    /// </summary>
    public FileReference GetBootLogoReference() => new(control.GetBootLogoReference());

    /// <summary>
    /// The lists are returned as the control gives them; this method makes no copy.
    /// </summary>
    public List<FireCamera.Mode> GetVisibleModes() => control.GetVisibleModes();
    public Task<List<FireCamera.Mode>> GetVisibleModesAsync() => TaskWrapper.CreateTask<List<FireCamera.Mode>>(control.GetVisibleModes);

    public List<FireCamera.TriggerBehaviour> GetAvailableTriggerBehaviours() => control.GetAvailableTriggerBehaviours();
    public Task<List<FireCamera.TriggerBehaviour>> GetAvailableTriggerBehavioursAsync() => TaskWrapper.CreateTask<List<FireCamera.TriggerBehaviour>>(control.GetAvailableTriggerBehaviours);

    /// <summary>
    /// Both the importer and the exporter are delegated to the parent Camera.
    /// </summary>
    public IFireCameraImporter GetFireCameraImporter() => parent.GetFireCameraImporter();

    public IFireCameraExporter GetFireCameraExporter() => parent.GetFireCameraExporter();
}
