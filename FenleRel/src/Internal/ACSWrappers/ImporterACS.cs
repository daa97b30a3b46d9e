using System;
using System.Collections.Generic;
using FenleRel.Exceptions;
using FenleRel.Live;
using FenleRel.Internal.DllImport.Tools;
using FenleRel.Internal.DllImport.Live;
using FenleRel.Internal.Utils;

namespace FenleRel.Internal.ACSWrappers;

/// <summary>
/// Does not own the native importer handle and never frees it.
/// </summary>
internal class ImporterACS
{
    private readonly IntPtr nativeImporter;

    internal ImporterACS(IntPtr importer)
    {
        this.nativeImporter = importer;
    }

    /// <summary>
    /// List all files in the specified folder.
    /// </summary>
    /// <param name="folderReference">The folder.</param>
    /// <param name="onReceived">The callback passed when the list is asynchronously received.</param>
    /// <param name="onError">The callback passed when an error happened.</param>
    public void ListImages(FolderReferenceACS folderReference, bool recursive, System.Action<ListFileInfoACS> onReceived,
        System.Action<Exception> onError)
    {
        // List results arrive through callbacks with no context; the status check only catches
        // errors raised while starting the request.
        var call = new PendingCall();
        ImporterImport.ACS_Importer_listImages(nativeImporter, folderReference.NativeReference, recursive,
            call.Keep(wrapOnReceived(call.Answer(onReceived))), call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), PropertyACS.NoContext);
        ErrorException.CheckExceptionStatus();
    }

    /// <summary>
    /// List all folders in the specified folder.
    /// </summary>
    /// <param name="folderReference">The folder.</param>
    /// <param name="recursive">When true, the list will contain the nested contents on each folder.</param>
    /// <param name="onReceived">The callback passed when the list is received.</param>
    public void ListWorkFolders(FolderReferenceACS folderReference, bool recursive, System.Action<ListFolderInfoACS> onReceived,
        System.Action<Exception> onError)
    {
        var call = new PendingCall();
        ImporterImport.ACS_Importer_listWorkFolders(nativeImporter, folderReference.NativeReference, recursive, call.Keep(wrapOnReceived(call.Answer(onReceived))),
            call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), PropertyACS.NoContext);
        ErrorException.CheckExceptionStatus();
    }

    /// <summary>
    /// Imports file using its current name to the specified directory.
    /// </summary>
    /// <param name="fileRef">The file.</param>
    /// <param name="localFolder">The local folder.</param>
    /// <param name="overwrite">True to overwrite a file in the target directory that has the same name, false otherwise.</param>
    /// <param name="onCompletion">The onCompletion.</param>
    /// <param name="onError">The onError.</param>
    /// <param name="onProgress">The onProgress.</param>
    public void ImportFile(FileReferenceACS fileRef, String localFolder, bool overwrite, System.Action onCompletion,
        System.Action<Error> onError, System.Action<FileReference, int, int> onProgress)
    {
        // Unlike the other methods, this one blocks: it waits on a future until the completion or
        // error callback resolves it.
        var folderUtf8 = CStringMarshaler.ToUtf8CString(localFolder);
        var future = FutureImport.ACS_Future_alloc();
        var call = new PendingCall();
        try
        {
            // The future goes in as the context argument, so the callbacks below can resolve it and
            // release the wait.
            ImporterImport.ACS_Importer_importFile(nativeImporter, fileRef.NativeReference, folderUtf8, overwrite, call.Keep(wrapOnCompletionFuture(call.Answer(onCompletion))),
                call.Keep(wrapOnErrorFuture(call.Answer(onError))), call.Keep(wrapOnProgressFuture(onProgress)), future);
            ErrorException.CheckExceptionStatus();
            // If the import failed, the status check after the wait throws; the future is freed
            // either way.
            FutureImport.ACS_Future_get(future);
            ErrorException.CheckExceptionStatus();
        }
        finally
        {
            FutureImport.ACS_Future_free(future);
        }
    }

    /// <summary>
    /// Imports a file using the specified destination file name to the specified directory.
    /// </summary>
    /// <param name="file">The input file.</param>
    /// <param name="destinationFileName">The destination file name.</param>
    /// <param name="overwrite">True to overwrite a file in the target directory that has the same name, false otherwise.</param>
    /// <param name="onCompletion">The onCompletion.</param>
    /// <param name="onError">The onError.</param>
    /// <param name="onProgress">The onProgress.</param>
    public void ImportFileAs(FileReferenceACS file, String destinationFileName, bool overwrite, System.Action onCompletion,
        System.Action<Exception> onError,System.Action<FileReference, int, int> onProgress)
    {
        // The destination name is marshalled as UTF-8; this call does not wait, so completion is
        // reported only through the callbacks.
        var destinationFileUtf8 = CStringMarshaler.ToUtf8CString(destinationFileName);
        var call = new PendingCall();
        ImporterImport.ACS_Importer_importFileAs(nativeImporter, file.NativeReference, destinationFileUtf8, overwrite, call.Keep(PropertyACS.wrapOnCompletion(call.Answer(onCompletion))),
            call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), call.Keep(wrapOnProgressFuture(onProgress)), PropertyACS.NoContext);
        ErrorException.CheckExceptionStatus();
    }

    /// <summary>
    /// Cancels all the pending activities.
    /// </summary>
    public void CancelAll()
    {
        ImporterImport.ACS_Importer_cancelAll(nativeImporter);
        ErrorException.CheckExceptionStatus();
    }

    internal static ImporterImport.ACS_OnReceivedListFolderInfo wrapOnReceived(Action<ListFolderInfoACS> onReceived)
    {
        // The native list is wrapped without copying it, so it should be read inside the callback.
        return (info, context) => onReceived(new ListFolderInfoACS(info));
    }

    internal static ImporterImport.ACS_OnReceivedListFileInfo wrapOnReceived(Action<ListFileInfoACS> onReceived)
    {
        return (info, context) => onReceived(new ListFileInfoACS(info));
    }

    internal static ImporterImport.ACS_OnProgress wrapOnProgress(Action<FileReference, int, int> onProgress)
    {
        return (file, current, total, context) => {
            // The file handle is marked as borrowed so that wrapping it never frees the native
            // reference that the importer passed in.
            onProgress(new FileReference(new FileReferenceACS(file, wasBorrowed: true)), current, total);
        };
    }

    internal static ImporterImport.ACS_OnProgress wrapOnProgressFuture(Action<FileReference, int, int> onProgress)
    {
        return (file, current, total, context) => {
            onProgress(new FileReference(new FileReferenceACS(file, wasBorrowed: true)), current, total);
        };
    }

    internal static PropertyACS.ACS_OnCompletion wrapOnCompletionFuture(Action onCompletion)
    {
        // This resolves the waiting future before running the user callback, so ImportFile can
        // return even if onCompletion then throws.
        return (nint future) => {
            FutureImport.ACS_Future_setValue(future, PropertyACS.NoContext);
            ErrorException.CheckExceptionStatus();
            onCompletion();
        };
    }

    internal static PropertyACS.ACS_OnError wrapOnErrorFuture(Action<Error> onError)
    {
        return (ACS_Error err, IntPtr context) => {
            // The context holds the future passed to importFile; setting the error on it releases
            // the wait in ImportFile.
            FutureImport.ACS_Future_setError(context, err);
            ErrorException.CheckExceptionStatus();
            onError(new Error(new ErrorACS(err)));
        };
    }
}
