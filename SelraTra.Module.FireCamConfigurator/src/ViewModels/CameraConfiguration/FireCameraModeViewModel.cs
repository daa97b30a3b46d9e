/*
 * Presents one fire-camera imaging mode of a connected device to the configuration UI. The
 * constructor reads everything it needs from the device's remote-control interface once: whether
 * the mode is visible, the control object for that mode, its available and active temperature
 * ranges, and whether it is the mode the camera currently shows. The static tables turn a mode
 * into localization key stems and icon file names, and the text and icon properties rebuild their
 * keys from those stems on every read. RefreshResources and UpdateCurrentImages only raise change
 * notifications, so bound views fetch fresh values themselves.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Imaging;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Live.FireCamera;
using FireCamera = FenleRel.Live.FireCamera.FireCamera;
using Prism.Mvvm;
using Serilog;
using SelraTra.Common.Camera;
using SelraTra.Common.Camera.Enums;
using SelraTra.Module.FireCamConfigurator.Enums;
using Prism.Events;
using SelraTra.Module.FireCamConfigurator.Views;
using System.Windows.Controls;
using System.Windows;
using Valvobex.Cronos.Windows.Shell.Regions;
using System.Windows.Controls.Primitives;
using System;
using Valvobex.Cronos.Windows.Shell.Infrastructure.Events;
using Valvobex.Cronos.Windows.Shell.Infrastructure.Localization;
using Serilog.Events;
using SelraTra.Common.Utils;

namespace SelraTra.Module.FireCamConfigurator.ViewModels.CameraConfiguration;

public class FireCameraModeViewModel : SettingsViewModel
{
    private static readonly ILogger Logger = Log.ForContext<FireCameraModeViewModel>();

    /// <summary>
    /// Stems for localization keys and icon file names; Name, Description and the icon properties
    /// index it directly, so reading them for a mode missing here throws KeyNotFoundException.
    /// </summary>
    internal static readonly Dictionary<FireCamera.Mode, string> ModeName = new()
    {
        { FireCamera.Mode.Nfpa, "ModeName_NFPA" },
        { FireCamera.Mode.NfpaBw, "ModeName_NFPA_BW_IRONBOW" },
        { FireCamera.Mode.Fire, "ModeName_Fire" },
        { FireCamera.Mode.SearchRescue, "ModeName_SEARCH_RESCUE" },
        { FireCamera.Mode.HeatDetect, "ModeName_HEAT_DETECT" },
        { FireCamera.Mode.ColdDetect, "ModeName_COLD_DETECT" },
        { FireCamera.Mode.Inspect, "ModeName_PERIMETER_INSPECT" },
        { FireCamera.Mode.Custom, "ModeName_CUSTOM" },
    };

    /// <summary>
    /// Inspect has no entry here. AddIcon treats a missing entry the same as null and
    /// shows no badge.
    /// </summary>
    private static readonly Dictionary<FireCamera.Mode, string> ModeBadge = new()
    {
        { FireCamera.Mode.Nfpa, null },
        { FireCamera.Mode.NfpaBw, "ModeBadge_High" },
        { FireCamera.Mode.Fire, "ModeBadge_High" },
        { FireCamera.Mode.SearchRescue, "ModeBadge_NFPA" },
        { FireCamera.Mode.HeatDetect, "ModeBadge_NFPA" },
        { FireCamera.Mode.ColdDetect, "ModeBadge_NFPA" },
        { FireCamera.Mode.Custom, null },
    };
    
    public FireCameraModeControl FireCameraModeControl { get; }
    public Device Device { get; }
    public FireCamera.Mode Mode { get; }

    /// <summary>
    /// Ends up holding whether this mode matches the camera's current UI mode, as set at the end of
    /// the constructor.
    /// </summary>
    public bool IsActive { get; set; }

    /// <summary>
    /// Taken once at construction from the visibility flag of the device's control for this mode.
    /// </summary>
    public bool IsEnabled { get; set; }

    /// <summary>
    /// Nfpa counts as the default mode.
    /// </summary>
    public bool IsNotDefaultMode => Mode != FireCamera.Mode.Nfpa;

    public List<string> PreviewImagesList { get; private set; }

    public string Name
    {
        get
        {
            // On the FR_K45_75 model, Nfpa and Fire use model-specific keys, e.g.
            // "ModeName_Fire_FR_K45_75". Every other model and mode uses the plain stem.
            if (Device.Model.Equals(System.Enum.GetName(typeof(KSeriesModels), KSeriesModels.FR_K45_75)))
            {
                if (Mode == FireCamera.Mode.Nfpa || Mode == FireCamera.Mode.Fire)
                {
                    return LocText.GetString($"{ModeName[Mode]}_{Device.Model}");
                }
            }
            
            return LocText.GetString(ModeName[Mode]);
        }
    }

    public string Description
    { 
        // The whole stem, prefix included, is appended, e.g. Fire gives the key
        // "ModeDescription_ModeName_Fire".
        get => LocText.GetString($"ModeDescription_{ModeName[Mode]}");
    }
    public BitmapSource IconSmall
    {
        // File name is the stem plus "_small.png" after the shared icon URI prefix, e.g.
        // ModeName_Fire_small.png; each read calls the loader again.
        get => Extensions.LoadBitmapSourceFromImageSourceUri($"{Extensions.ModeIconUriPrefix}{ModeName[Mode]}_small.png");
    }
    public BitmapSource Icon
    {
        get => Extensions.LoadBitmapSourceFromImageSourceUri($"{Extensions.ModeIconUriPrefix}{ModeName[Mode]}.png");
    }
    public BitmapSource AddIcon
    {
        get
        {
            if (!ModeBadge.TryGetValue(Mode, out var badge) || badge == null)
            {
                return null;
            }

            // The file is named after the badge key, so NfpaBw and Fire both load
            // ModeBadge_High.png.
            return Extensions.LoadBitmapSourceFromImageSourceUri($"{Extensions.ModeIconUriPrefix}{badge}.png");
        }
    }

    public List<FireCameraTemperatureRange> RangeLimits { get; }
    public FireCameraTemperatureRange ActiveRange { get; }
    public Dictionary<GainMode, FireCameraTemperatureRange> AvailableGainModeValues { get; }
    
    public override SettingType SettingType => SettingType.ActiveCameraMode;

    public FireCameraModeViewModel(Device device, FireCamera.Mode mode)
    {
        Logger.Information($"Work on {nameof(FireCameraModeViewModel)} for {device.Model} and {mode}");
        Device = device;
        Mode = mode;
        // Provisional value; the last constructor step replaces it after querying the current UI
        // mode.
        IsActive = true;
        // Visibility comes through the generic per-mode lookup, separately from the mode-specific
        // control chosen below.
        IsEnabled = Device.RemoteControl.FireCameraControl.GetModeControl(Mode).GetVisible();
        // A value outside the eight listed modes throws ArgumentOutOfRangeException here, before
        // any range is read.
        FireCameraModeControl = Mode switch
        {
            FireCamera.Mode.Nfpa => Device.RemoteControl.FireCameraControl.Nfpa(),
            FireCamera.Mode.NfpaBw => Device.RemoteControl.FireCameraControl.NfpaBw(),
            FireCamera.Mode.Fire => Device.RemoteControl.FireCameraControl.Fire(),
            FireCamera.Mode.SearchRescue => Device.RemoteControl.FireCameraControl.SearchRescue(),
            FireCamera.Mode.HeatDetect => Device.RemoteControl.FireCameraControl.HeatDetect(),
            FireCamera.Mode.ColdDetect => Device.RemoteControl.FireCameraControl.ColdDetect(),
            FireCamera.Mode.Inspect => Device.RemoteControl.FireCameraControl.Inspect(),
            FireCamera.Mode.Custom => Device.RemoteControl.FireCameraControl.Custom(),
            _ => throw new System.ArgumentOutOfRangeException(nameof(mode))
        };
        RangeLimits = FireCameraModeControl.GetAvailableRanges();
        ActiveRange = FireCameraModeControl.GetRange();
        AvailableGainModeValues = new Dictionary<GainMode, FireCameraTemperatureRange>();
        // Range IDs 5 and 2 become the Auto and Low gain modes. SingleOrDefault throws if the
        // device reports more than one range with the same ID and yields the default value when
        // none matches.
        FireCameraTemperatureRange autoGainRange = RangeLimits.SingleOrDefault(r => r.rangeID == 5);
        FireCameraTemperatureRange lowGainRange = RangeLimits.SingleOrDefault(r => r.rangeID == 2);

        // A result equal to the default value means the ID was absent, so that gain mode is left
        // out; e.g. ranges with IDs 2 and 3 give only a Low entry.
        if (!autoGainRange.Equals(default(FireCameraTemperatureRange)))
        {
            AvailableGainModeValues.Add(GainMode.Auto, autoGainRange);
        }
        if (!lowGainRange.Equals(default(FireCameraTemperatureRange)))
        {
            AvailableGainModeValues.Add(GainMode.Low, lowGainRange);
        }
        // Queried last, overriding the true set above.
        IsActive = Mode == Device.RemoteControl.FireCameraControl.GetCurrentUIMode();
    }

    /// <summary>
    /// After a language change: tells bindings to re-read the localized texts.
    /// </summary>
    internal void RefreshResources()
    {
        RaisePropertyChanged(nameof(Name));
        RaisePropertyChanged(nameof(Description));
    }

    /// <summary>
    /// Only raises the notification; the list reference is not replaced here.
    /// </summary>
    internal void UpdateCurrentImages()
    {
        RaisePropertyChanged(nameof(PreviewImagesList));
    }
}
