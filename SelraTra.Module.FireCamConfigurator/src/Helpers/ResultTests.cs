namespace SelraTra.Module.FireCamConfigurator.Helpers
{
    /// <summary>
    /// Log lines that mark a finished operation's result.
    /// </summary>
    public static class ResultTests
    {
        public const string BootLogoExportedSuccesfull = "Boot logo exported successfully";
    }
}
