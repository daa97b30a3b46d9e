/*
 * Fire camera settings contract, mostly written as matched synchronous and Task-returning pairs
 * for each getter and setter. It covers the UI temperature unit, time and date formats, current
 * mode, hot spot shape, temperature indicator and trigger behaviour. The enum types for these are
 * nested in the FireCamera class, which the alias below brings into scope. Per-mode controls come
 * either from GetModeControl or from one named accessor per mode. The importer and exporter handle
 * transfer of the boot logo.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Live;
using FenleRel.Live.FireCamera;
namespace FenleRel.Interfaces.Live.FireCamera
{
    using FireCamera = FenleRel.Live.FireCamera.FireCamera;

    public interface IFireCameraControl
    {
        TemperatureUnit GetUITemperatureUnit();
        Task<TemperatureUnit> GetUITemperatureUnitAsync();
        void SetUITemperatureUnit(TemperatureUnit unit);
        Task SetUITemperatureUnitAsync(TemperatureUnit unit);

        FireCamera.TimeDisplayFormat GetUITimeFormat();
        Task<FireCamera.TimeDisplayFormat> GetUITimeFormatAsync();
        void SetUITimeFormat(FireCamera.TimeDisplayFormat format);
        Task SetUITimeFormatAsync(FireCamera.TimeDisplayFormat format);

        string GetUIDateFormat();
        Task<string> GetUIDateFormatAsync();
        void SetUIDateFormat(string format);
        Task SetUIDateFormatAsync(string format);

        /// <summary>
        /// Returns a nullable mode, so callers must handle null; ChangeUIMode, by contrast, takes a
        /// non-null mode.
        /// </summary>
        FireCamera.Mode? GetCurrentUIMode();
        Task<FireCamera.Mode?> GetCurrentUIModeAsync();
        void ChangeUIMode(FireCamera.Mode modeName);
        Task ChangeUIModeAsync(FireCamera.Mode modeName);

        FireCamera.HotSpotShape GetHotSpotShape();
        Task<FireCamera.HotSpotShape> GetHotSpotShapeAsync();
        void SetHotSpotShape(FireCamera.HotSpotShape hotSpotShape);
        Task SetHotSpotShapeAsync(FireCamera.HotSpotShape hotSpotShape);

        FireCamera.TemperatureIndicator GetTemperatureIndicator();
        Task<FireCamera.TemperatureIndicator> GetTemperatureIndicatorAsync();
        void SetTemperatureIndicator(FireCamera.TemperatureIndicator indicator);
        Task SetTemperatureIndicatorAsync(FireCamera.TemperatureIndicator indicator);

        FireCamera.TriggerBehaviour GetTriggerBehaviour();
        Task<FireCamera.TriggerBehaviour> GetTriggerBehaviourAsync();
        void SetTriggerBehaviour(FireCamera.TriggerBehaviour behaviour);
        Task SetTriggerBehaviourAsync(FireCamera.TriggerBehaviour behaviour);

        /// <summary>
        /// Generic lookup by mode; the eight methods below each return the same type for one fixed
        /// mode.
        /// </summary>
        FireCameraModeControl GetModeControl(FireCamera.Mode mode);

        FireCameraModeControl Nfpa();

        FireCameraModeControl NfpaBw();

        FireCameraModeControl Fire();

        FireCameraModeControl SearchRescue();

        FireCameraModeControl HeatDetect();

        FireCameraModeControl ColdDetect();

        FireCameraModeControl Inspect();

        FireCameraModeControl Custom();

        /// <summary>
        /// Custom-mode Iso thresholds are plain doubles rather than ThermalValue, so no unit or
        /// state travels with them; the above variant has one high limit, while the linked variant
        /// has both a high and a low.
        /// </summary>
        double GetCustomModeIsoAboveHighT();
        Task<double> GetCustomModeIsoAboveHighTAsync();
        void SetCustomModeIsoAboveHighT(double highT);
        Task SetCustomModeIsoAboveHighTAsync(double highT);

        double GetCustomModeIsoLinkedHighT();
        Task<double> GetCustomModeIsoLinkedHighTAsync();
        void SetCustomModeIsoLinkedHighT(double highT);
        Task SetCustomModeIsoLinkedHighTAsync(double highT);

        double GetCustomModeIsoLinkedLowT();
        Task<double> GetCustomModeIsoLinkedLowTAsync();
        void SetCustomModeIsoLinkedLowT(double lowT);
        Task SetCustomModeIsoLinkedLowTAsync(double lowT);

        /// <summary>
        /// The boot logo's file reference has the same type taken by the importer and exporter
        /// methods below.
        /// </summary>
        FileReference GetBootLogoReference();

        List<FireCamera.Mode> GetVisibleModes();
        Task<List<FireCamera.Mode>> GetVisibleModesAsync();

        List<FireCamera.TriggerBehaviour> GetAvailableTriggerBehaviours();
        Task<List<FireCamera.TriggerBehaviour>> GetAvailableTriggerBehavioursAsync();

        /// <summary>
        /// Boot logo import, export and deletion go through these two objects, which report their
        /// outcome by events rather than by return values.
        /// </summary>
        IFireCameraImporter GetFireCameraImporter();

        IFireCameraExporter GetFireCameraExporter();
    }
}
