namespace SelraTra.Module.FireCamConfigurator.Helpers
{
    /// <summary>
    /// Log lines written when a queued setting reaches the camera.
    /// </summary>
    public static class ActionLog
    {
        public const string TriggerBehaviourChanged = "Trigger behaviour changed";
        public const string TemperatureUnitChanged = "Temperature unit changed";
        public const string AvailableRangeChanged = "Available range changed to ";
        public const string AutoRange = "auto range";
        public const string ManualRange = "manual range";
        public const string ActiveCameraModeChanged = "Active camera mode changed";
    }
}
