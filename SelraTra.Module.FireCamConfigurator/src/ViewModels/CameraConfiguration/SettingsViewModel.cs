/*
 * Base for setting view models; each reports which setting type it represents.
 */
using Prism.Mvvm;
using SelraTra.Module.FireCamConfigurator.Enums;

namespace SelraTra.Module.FireCamConfigurator.ViewModels.CameraConfiguration;

public abstract class SettingsViewModel : BindableBase
{
    public abstract SettingType SettingType { get; }
}
