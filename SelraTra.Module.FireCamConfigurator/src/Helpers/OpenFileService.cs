/*
 * Shows a Win32 open-file dialog and keeps the chosen path in FileName. FileName stays null until
 * a dialog is confirmed, and it keeps the last confirmed path when a later dialog is cancelled.
 */
using Microsoft.Win32;

namespace SelraTra.Module.FireCamConfigurator.Helpers
{
    public class OpenFileService : IOpenFileService
    {
        private string? fileName;

        public OpenFileService()
        {
            fileName = null;
        }

        public string? FileName => fileName;

        private void SetFileName(string fileName)
        {
            this.fileName = fileName;
        }

        public bool OpenFileDialog(string filter = "")
        {
            OpenFileDialog openFileDialog = new();

            // A blank or whitespace filter leaves the dialog's default filter.
            if (!string.IsNullOrWhiteSpace(filter))
            {
                openFileDialog.Filter = filter;
            }
            bool result = openFileDialog.ShowDialog() ?? false;
            if (result )
                SetFileName(openFileDialog.FileName);
            return result;
        }
    }
}
