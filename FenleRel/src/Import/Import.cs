/*
 * Adapts the callback-based ImporterACS to Task-based methods and progress events. Each async
 * method creates a TaskCompletionSource, passes success and failure callbacks to the wrapper, and
 * returns the task. The task completes only when the wrapper invokes one of those callbacks.
 * Import progress arrives through OnImportProgress and is raised as ImportProgress.
 */
using FenleRel.Exceptions;
using FenleRel.Interfaces.Import;
using FenleRel.Interfaces.Live;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Live;

namespace FenleRel.Import;

/// <summary>
/// Event data naming the file and its current and total counts, stored as long.
/// </summary>
public class ImportExportProgressEventArgs : EventArgs
{
    public ImportExportProgressEventArgs(IFileReference fileRef, long current, long total)
    {
        FileRef = fileRef;
        Current = current;
        Total = total;
    }

    public IFileReference FileRef { get; }
    public long Current { get; }

    public long Total { get; }
}

public class Importer : IImporter
{
    private readonly ImporterACS importerACS;
    internal Importer(ImporterACS importer)
    {
        importerACS = importer;
    }

    public event EventHandler<ImportExportProgressEventArgs>? ImportProgress;
    public event EventHandler<ImportExportProgressEventArgs>? ExportProgress;
    
    /// <summary>
    /// Passed to the wrapper as the progress callback. The event field is read at each report, so a
    /// handler attached after the import starts still gets later reports. The int counts widen to
    /// long.
    /// </summary>
    private void OnImportProgress(FileReference fileRef, int current, int total)
    {
        ImportProgress?.Invoke(this, new ImportExportProgressEventArgs(fileRef, current, total));
    }
    public Task<IFileInfoList> ListImages(FolderReference folderReference, bool recursive)
    {
        TaskCompletionSource<IFileInfoList> tcs = new TaskCompletionSource<IFileInfoList>();
        // A TaskCompletionSource completes once, so if the wrapper calls any callback a second
        // time, SetResult or SetException throws InvalidOperationException.
        importerACS.ListImages(folderReference.ReferenceACS,recursive, files => { tcs.SetResult(new FileInfoList(files)); },
            tcs.SetException);

        return tcs.Task;
    }

    public Task<IFolderInfoList> ListWorkFolders(FolderReference folderReference, bool recursive)
    {
        TaskCompletionSource<IFolderInfoList> tcs = new TaskCompletionSource<IFolderInfoList>();
        importerACS.ListWorkFolders(folderReference.ReferenceACS, recursive,
            folders => { tcs.SetResult(new FolderInfoList(folders)); }, tcs.SetException);

        return tcs.Task;
    }

    public Task<bool> ImportFile(FileReference fileRef,
        string destinationFolder, bool overwrite)
    {
        TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();
        // Failures are wrapped in ErrorException here, unlike ImportFileAs, which hands the
        // wrapper's error to SetException as is.
        importerACS.ImportFile(fileRef.ReferenceACS, destinationFolder, overwrite,
            () => { tcs.SetResult(true); }, error => tcs.SetException(new ErrorException(error)),
            OnImportProgress);
        return tcs.Task;
    }

    public Task<bool> ImportFileAs(FileReference file, bool overwrite,
        string destinationFileName)
    {
        TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();

        // The wrapper takes the destination name before overwrite, the reverse of this method's
        // parameter order.
        importerACS.ImportFileAs(file.ReferenceACS, destinationFileName, overwrite,
            () => { tcs.SetResult(true); }, tcs.SetException, OnImportProgress);
        return tcs.Task;
    }
    /// <summary>
    /// Pending tasks finish only if the wrapper then invokes their callbacks; nothing here cancels
    /// the TaskCompletionSource objects.
    /// </summary>
    public void CancelAll()
    {
        importerACS.CancelAll();
    }
}
