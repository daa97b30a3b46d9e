/*
 * Turns a camera trigger behaviour into localized texts describing what a click and a hold of the
 * trigger do. The behaviour is fixed at construction, and each text property looks up a resource
 * key in its table and localizes it on every read, so the text follows the current language.
 */
using System.Collections.Generic;
using System.Text;
using Valvobex.Cronos.Windows.Shell.Infrastructure.Localization;
using FenleRel.Live.FireCamera;
using FireCamera = FenleRel.Live.FireCamera.FireCamera;
using SelraTra.Module.FireCamConfigurator.Enums;

namespace SelraTra.Module.FireCamConfigurator.ViewModels.CameraConfiguration;

public class TriggerBehaviorViewModel : SettingsViewModel
{
    public const string NotAvailable = "n/a";
    private FireCamera.TriggerBehaviour triggerBehavior;

    /// <summary>
    /// Several behaviours share a key; e.g. Store, FreezeStore and NoneFreeze all show the
    /// gain-switch text. A behaviour missing from this table makes ClickAction throw
    /// KeyNotFoundException.
    /// </summary>
    private readonly Dictionary<FireCamera.TriggerBehaviour, string> actionsClickDictionary = new()
    {
        { FireCamera.TriggerBehaviour.Store, "ClickAction_GainSwitch" },
        { FireCamera.TriggerBehaviour.FreezeStore, "ClickAction_GainSwitch" },
        { FireCamera.TriggerBehaviour.NoneFreeze, "ClickAction_GainSwitch" },
        { FireCamera.TriggerBehaviour.Video, "ClickAction_ModeSwitch" },
        { FireCamera.TriggerBehaviour.VideoStill, "ClickAction_ModeSwitch" },
        { FireCamera.TriggerBehaviour.HoldVideo, "ClickAction_ModeSwitch" },
        { FireCamera.TriggerBehaviour.VideoContinous, "ClickAction_Snapshot" },
        { FireCamera.TriggerBehaviour.None, "ClickAction_Reserved" },
    };
    
    /// <summary>
    /// None maps to an empty string, which means "no hold action" rather than a resource key.
    /// </summary>
    private readonly Dictionary<FireCamera.TriggerBehaviour, string> actionsHoldDictionary = new()
    {
        { FireCamera.TriggerBehaviour.Store, "ClickAction_GainSwitch" },
        { FireCamera.TriggerBehaviour.FreezeStore, "HoldAction_OverlayMode" },
        { FireCamera.TriggerBehaviour.NoneFreeze, "HoldAction_PausePlayback" },
        { FireCamera.TriggerBehaviour.Video, "ClickAction_GainSwitch" },
        { FireCamera.TriggerBehaviour.VideoStill, "HoldAction_OverlayMode" },
        { FireCamera.TriggerBehaviour.HoldVideo, "HoldAction_PausePlayback" },
        { FireCamera.TriggerBehaviour.VideoContinous, "ClickAction_GainSwitch" },
        { FireCamera.TriggerBehaviour.None, string.Empty },
    };

    public TriggerBehaviorViewModel(FireCamera.TriggerBehaviour triggerBehavior)
    {
        // Goes through the private setter, so the value is stored via SetProperty and cannot
        // change after construction.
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
        // The empty-string check skips LocText for None and returns an empty text; e.g. HoldVideo
        // yields the localized HoldAction_PausePlayback text.
        get => actionsHoldDictionary[TriggerBehavior] != string.Empty ? LocText.GetString(actionsHoldDictionary[TriggerBehavior]) : string.Empty;
    }
    
    public override SettingType SettingType => SettingType.TriggerBehaviour;

    
}
