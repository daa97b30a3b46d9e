namespace SelraTra.Module.FireCamConfigurator.Helpers
{
    /// <summary>
    /// Log lines that mark a finished operation's result.
    /// </summary>
    public static class ResultLog
    {
        public const string BootLogoExportedSuccessfully = "Boot logo exported successfully";
    }
}
