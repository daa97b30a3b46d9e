using FenleRel.Exceptions;
using FenleRel.Import;
using FenleRel.Interfaces.Live.FireCamera;
using FenleRel.Internal.ACSWrappers;

namespace FenleRel.Live.FireCamera;

/// <summary>
/// Boot logo export and delete; the blocking calls raise the events from the native callbacks.
/// </summary>
public class FireCameraExporter : IFireCameraExporter
{
    private readonly ExporterACS exporter;

    internal FireCameraExporter(ExporterACS exporter)
    {
        this.exporter = exporter;
    }

    public event EventHandler<ImportExportProgressEventArgs>? ExportProgress;
    public event EventHandler? ExportCompletion;
    public event EventHandler<Error>? ExportFailure;
    public event EventHandler? DeleteCompletion;
    public event EventHandler<Error>? DeleteFailure;

    public void ExportBootlogo(FileReference fileReference, string localFile)
    {
        exporter.ExportFileAs(fileReference.ReferenceACS, localFile,
            () => ExportCompletion?.Invoke(this, EventArgs.Empty),
            error => ExportFailure?.Invoke(this, error),
            args => ExportProgress?.Invoke(this, args));
    }

    /// <summary>
    /// Runs the blocking export on the thread pool; a failure arrives through ExportFailure only, and the task completes.
    /// </summary>
    public Task ExportBootlogoAsync(FileReference fileRef, string localFile)
    {
        return Task.Run(() =>
        {
            try
            {
                ExportBootlogo(fileRef, localFile);
            }
            catch (ErrorException)
            {
                // ExportFailure has reported it.
            }
        });
    }

    public void DeleteBootlogo(FileReference fileRef)
    {
        exporter.DeleteFile(fileRef.ReferenceACS,
            () => DeleteCompletion?.Invoke(this, EventArgs.Empty),
            error => DeleteFailure?.Invoke(this, error));
    }

    public Task DeleteBootlogoAsync(FileReference fileRef)
    {
        return Task.Run(() => DeleteBootlogo(fileRef));
    }
}
