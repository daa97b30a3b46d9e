using System.Collections.Generic;
using System.Text;
using Valvobex.Cronos.Windows.Shell.Infrastructure.Localization;
using FenleRel.Live.FireCamera;
using SelraTra.Module.FireCamConfigurator.Enums;

namespace SelraTra.Module.FireCamConfigurator.ViewModels.CameraConfiguration;

/// <summary>
/// Turns a trigger behaviour into localized text for its click and hold actions.
/// </summary>
public class TriggerBehaviorViewModel : SettingsViewModel
{
    public const string NotAvailable = "n/a";
    private FireCamera.TriggerBehaviour triggerBehavior;

    /// <summary>
    /// Several behaviours share a click label. Every behaviour needs an entry, or ClickAction
    /// throws KeyNotFoundException.
    /// </summary>
    private readonly Dictionary<FireCamera.TriggerBehaviour, string> actionsClickDictionary = new()
    {
        { FireCamera.TriggerBehaviour.Default, "ClickAction_GainSwitch" },
        { FireCamera.TriggerBehaviour.OverlayMode, "ClickAction_GainSwitch" },
        { FireCamera.TriggerBehaviour.PausePlayback, "ClickAction_GainSwitch" },
        { FireCamera.TriggerBehaviour.GainSwitch, "ClickAction_ModeSwitch" },
        { FireCamera.TriggerBehaviour.Pip, "ClickAction_ModeSwitch" },
        { FireCamera.TriggerBehaviour.Palettes, "ClickAction_ModeSwitch" },
        { FireCamera.TriggerBehaviour.Snapshot, "ClickAction_Snapshot" },
        { FireCamera.TriggerBehaviour.Reserved, "ClickAction_Reserved" },
    };
    
    /// <summary>
    /// Reserved maps to an empty string, which means "no hold action" rather than a resource key.
    /// </summary>
    private readonly Dictionary<FireCamera.TriggerBehaviour, string> actionsHoldDictionary = new()
    {
        { FireCamera.TriggerBehaviour.Default, "ClickAction_GainSwitch" },
        { FireCamera.TriggerBehaviour.OverlayMode, "HoldAction_OverlayMode" },
        { FireCamera.TriggerBehaviour.PausePlayback, "HoldAction_PausePlayback" },
        { FireCamera.TriggerBehaviour.GainSwitch, "ClickAction_GainSwitch" },
        { FireCamera.TriggerBehaviour.Pip, "HoldAction_OverlayMode" },
        { FireCamera.TriggerBehaviour.Palettes, "HoldAction_PausePlayback" },
        { FireCamera.TriggerBehaviour.Snapshot, "ClickAction_GainSwitch" },
        { FireCamera.TriggerBehaviour.Reserved, string.Empty },
    };

    public TriggerBehaviorViewModel(FireCamera.TriggerBehaviour triggerBehavior)
    {
        TriggerBehavior = triggerBehavior;
    }

    public FireCamera.TriggerBehaviour TriggerBehavior
    {
        get => triggerBehavior;
        private set => SetProperty(ref triggerBehavior, value);
    }
    public string ClickAction
    {
        get => LocText.GetString(actionsClickDictionary[TriggerBehavior]);
    }

    public string HoldAction
    {
        // An empty key is returned as empty text without a lookup.
        get => actionsHoldDictionary[TriggerBehavior] != string.Empty ? LocText.GetString(actionsHoldDictionary[TriggerBehavior]) : string.Empty;
    }
    
    public override SettingType SettingType => SettingType.TriggerBehaviour;

    
}
