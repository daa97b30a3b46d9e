namespace SelraTra.Module.FireCamConfigurator.Helpers
{
    public interface IOpenFileService
    {
        /// <summary>
        /// The last file picked, or null if none was picked yet.
        /// </summary>
        string? FileName { get; }

        /// <summary>
        /// Shows the dialog; true when a file was picked.
        /// </summary>
        bool OpenFileDialog(string filter = "");
    }
}
