namespace SelraTra.Module.FireCamConfigurator.Enums
{
    /// <summary>
    /// State of the boot logo import or export. None is the state before any operation.
    /// </summary>
    public enum OperationStatus
    {
        None,
        ImportStarted,
        ImportRunning,
        ImportSuccess,
        ImportFailed,
        ExportStarted,
        ExportRunning,
        ExportSuccess,
        ExportFailed
    }
}
