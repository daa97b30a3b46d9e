using FenleRel.Internal.ACSWrappers;

namespace FenleRel.Live.FireCamera.FireCamera
{
    /// <summary>
    /// Represents the mode of the <see cref="FireCamera"/>.
    /// </summary>
    public enum Mode
    {
        /// <inheritdoc cref="ACS_Mode.NFPA"/>
        Nfpa,
        /// <inheritdoc cref="ACS_Mode.NFPA_BW"/>
        NfpaBw,
        /// <inheritdoc cref="ACS_Mode.FIRE"/>
        Fire,
        /// <inheritdoc cref="ACS_Mode.SEARCH_RESCUE"/>
        SearchRescue,
        /// <inheritdoc cref="ACS_Mode.HEAT_DETECT"/>
        HeatDetect,
        /// <inheritdoc cref="ACS_Mode.COLD_DETECT"/>
        ColdDetect,
        /// <inheritdoc cref="ACS_Mode.INSPECT"/>
        Inspect,
        /// <inheritdoc cref="ACS_Mode.CUSTOM"/>
        Custom
    }

    /// <summary>
    /// Represents the trigger behaviour of the <see cref="FireCamera"/>.
    /// </summary>
    public enum TriggerBehaviour
    {
        /// <inheritdoc cref="ACS_TriggerBehaviour.STORE"/>
        Store,
        /// <inheritdoc cref="ACS_TriggerBehaviour.FREEZE_STORE"/>
        FreezeStore,
        /// <inheritdoc cref="ACS_TriggerBehaviour.NONE_FREEZE"/>
        NoneFreeze,
        /// <inheritdoc cref="ACS_TriggerBehaviour.VIDEO"/>
        Video,
        /// <inheritdoc cref="ACS_TriggerBehaviour.VIDEO_STILL"/>
        VideoStill,
        /// <inheritdoc cref="ACS_TriggerBehaviour.HOLD_VIDEO"/>
        HoldVideo,
        /// <inheritdoc cref="ACS_TriggerBehaviour.VIDEO_CONTINOUS"/>
        VideoContinous,
        /// <inheritdoc cref="ACS_TriggerBehaviour.NONE"/>
        None,
        /// <inheritdoc cref="ACS_TriggerBehaviour.NOT_AVAILABLE"/>
        NotAvailable
    }

    /// <summary>
    /// Represents the spot temperature indicator of the <see cref="FireCamera"/>.
    /// </summary>
    public enum TemperatureIndicator
    {
        /// <inheritdoc cref="ACS_TemperatureIndicator.REFERENCE_BAR"/>
        ReferenceBar,
        /// <inheritdoc cref="ACS_TemperatureIndicator.TEMPERATURE_BAR"/>
        TemperatureBar,
        /// <inheritdoc cref="ACS_TemperatureIndicator.DIGITAL_READOUT"/>
        DigitalReadout
    }

    /// <summary>
    /// Represents the hotspot shape of the <see cref="FireCamera"/>.
    /// </summary>
    public enum HotSpotShape
    {
        /// <inheritdoc cref="ACS_HotSpotShape.DISABLED"/>
        Disabled,
        /// <inheritdoc cref="ACS_HotSpotShape.NFPA"/>
        Nfpa,
        /// <inheritdoc cref="ACS_HotSpotShape.CROSSHAIR"/>
        Crosshair
    }

    /// <summary>
    /// Represents the time display format of the <see cref="FireCamera"/>.
    /// </summary>
    public enum TimeDisplayFormat
    {
        /// <inheritdoc cref="ACS_TimeDisplayFormat.TIME_12H"/>
        T12H,
        /// <inheritdoc cref="ACS_TimeDisplayFormat.TIME_24H"/>
        T24H
    }
}
