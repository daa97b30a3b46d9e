using SelraTra.Module.FireCamConfigurator.Enums;
using FireCamera = FenleRel.Live.FireCamera.FireCamera;

namespace SelraTra.Module.FireCamConfigurator.ViewModels.CameraConfiguration
{
    public partial class FireCameraConfigurationViewModel
    {
        /// <summary>
        /// Sends one thermal indicator to the camera; run from the queue when settings are applied.
        /// </summary>
        private void SetThermalIndicationType(FireCamera.TemperatureIndicator temperatureIndicator)
        {
            Device.RemoteControl.FireCameraControl.SetTemperatureIndicator(temperatureIndicator);
            OnCameraSettingsChanged(SettingType.ThermalIndication, temperatureIndicator);
        }

        /// <summary>
        /// Writes every supported mode's shown/hidden choice (IsEnabled, read from GetVisible) back
        /// to the camera. The choices are read when the queue is applied, so the latest ones win.
        /// </summary>
        private void SyncFireCameraModeSettings()
        {
            foreach (var mode in SupportedCameraModes)
            {
                mode.FireCameraModeControl.SetVisible(mode.IsEnabled);
                OnCameraSettingsChanged(SettingType.SupportedCameraMode, $"{mode.Mode}: {mode.IsEnabled}");
            }
        }
    }
}
