using FenleRel.Exceptions;
using FenleRel.Import;
using FenleRel.Interfaces.Live.FireCamera;
using FenleRel.Internal.ACSWrappers;

namespace FenleRel.Live.FireCamera;

/// <summary>
/// Boot logo import; the blocking call raises the events from the native callbacks.
/// </summary>
public class FireCameraImporter : IFireCameraImporter
{
    private readonly ImporterACS importer;

    internal FireCameraImporter(ImporterACS importer)
    {
        this.importer = importer;
    }

    public event EventHandler<ImportExportProgressEventArgs>? ImportProgress;
    public event EventHandler? ImportCompletion;
    public event EventHandler<Error>? ImportFailure;

    public void ImportBootlogo(FileReference fileReference, string localFolder, bool overwrite)
    {
        importer.ImportFile(fileReference.ReferenceACS, localFolder, overwrite,
            () => ImportCompletion?.Invoke(this, EventArgs.Empty),
            error => ImportFailure?.Invoke(this, error),
            (file, current, total) => ImportProgress?.Invoke(this, new ImportExportProgressEventArgs(file, current, total)));
    }

    /// <summary>
    /// Runs the blocking import on the thread pool; a failure arrives through ImportFailure only, and the task completes.
    /// </summary>
    public Task ImportBootlogoAsync(FileReference fileReference, string localFolder, bool overwrite)
    {
        return Task.Run(() =>
        {
            try
            {
                ImportBootlogo(fileReference, localFolder, overwrite);
            }
            catch (ErrorException)
            {
                // ImportFailure has reported it.
            }
        });
    }

    public void CancelAll()
    {
        importer.CancelAll();
    }
}
