namespace SelraTra.Module.FireCamConfigurator.Enums
{
    /// <summary>
    /// The kinds of setting the configuration view queues (or, for clock sync and factory reset,
    /// sends at once).
    /// </summary>
    public enum SettingType
    {
        TriggerBehaviour,
        ActiveCameraMode,
        SynchronizeRegionalSettings,
        SupportedCameraMode,
        ExportBootLogo,
        TemperatureUnit,
        ThermalIndication,
        AvailableRange,
        RestoreToFactoryDefaults
    }
}
