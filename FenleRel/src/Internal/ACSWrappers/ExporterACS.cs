/*
 * Runs blocking file operations on a native exporter: exporting a camera file to a given local
 * path, exporting into a local directory, and deleting a camera file. Each operation allocates a
 * native future, passes wrapped completion, error and, for exports, progress callbacks plus the
 * future as context, then reads the future and frees it in a finally block. The completion wrapper
 * sets the future's value and the error wrapper sets its error before the caller's action runs,
 * which is how the outcome reaches ACS_Future_get. Native failures become exceptions through
 * ErrorException.CheckExceptionStatus after each native call.
 */
using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Live;
using FenleRel.Internal.DllImport.Tools;
using FenleRel.Internal.Utils;
using FenleRel.Import;
using FenleRel.Live;
using System;
using System.Linq;
namespace FenleRel.Internal.ACSWrappers
{
    /// <summary>
    /// Represents a wrapper of the native <see cref="ACS_Exporter"/> that exposes managed-type methods for usage in C#.
    /// </summary>
    internal class ExporterACS
    {
        /// <summary>
        /// Not owned here: the class is not disposable and never frees this pointer.
        /// </summary>
        private readonly nint nativeExporter;

        /// <summary>
        /// Constructor which takes a pointer to an already initialized <see cref="ACS_Exporter"/>.
        /// </summary>
        internal ExporterACS(nint exporter)
        {
            nativeExporter = exporter;
        }

        /// <summary>
        /// The deleter is null, so the native side gets no cleanup routine for the future; each
        /// caller frees it itself in its finally block.
        /// </summary>
        private ImporterImport.ACS_CallbackContext GetFutureContext()
        {
            var context = new ImporterImport.ACS_CallbackContext
            {
                context = FutureImport.ACS_Future_alloc(),
                deleter = null
            };
            ErrorException.CheckExceptionStatus();
            return context;
        }


        /// <summary>
        /// <c>ExportFileAs</c> Saves a file from the CameraFileSystem to an arbitrary local directory.
        /// </summary>
        public void ExportFileAs( FileReferenceACS fileRef, string localFile, Action onCompletion, Action<Error> onError, Action<ImportExportProgressEventArgs> onProgress)
        {
            // Converted before the future is allocated, so a failure here leaves nothing native to
            // free.
            var localFileUtf8 = localFile.ToUtf8CString();

            ImporterImport.ACS_CallbackContext context = GetFutureContext();
            var call = new PendingCall();
            try
            {
                // The same PendingCall instance wraps the completion and error actions and every
                // delegate handed to native code.
                ImporterImport.ACS_Importer_exportFileAs(nativeExporter,
                                                         localFileUtf8, fileRef.NativeReference,
                                                         call.Keep(wrapOnCompletionFuture(call.Answer(onCompletion))),
                                                         call.Keep(wrapOnErrorFuture(call.Answer(onError))),
                                                         call.Keep(wrapOnProgressFuture(onProgress)),
                                                         context );
                ErrorException.CheckExceptionStatus();

                // Reads the outcome that one of the wrapped callbacks stored in this future.
                FutureImport.ACS_Future_get( context.context );
                // If the future held an error, this check throws; the future is freed either way.
                ErrorException.CheckExceptionStatus();
            }
            finally
            {
                // Runs on success and on any exception from the checks, so the future from
                // GetFutureContext is freed exactly once per call.
                FutureImport.ACS_Future_free( context.context );
            }
        }

        /// <summary>
        /// <c>ExportFile</c> Saves a file from the CameraFileSystem to the localFile- directory.
        /// </summary>
        public void ExportFile( FolderReferenceACS folderRef, string localFile, Action onCompletion, Action<Error> onError, Action<ImportExportProgressEventArgs> onProgress)
        {
            var localFileUtf8 = localFile.ToUtf8CString();
            
            ImporterImport.ACS_CallbackContext context = GetFutureContext();
            var call = new PendingCall();
            try
            {
                // Same sequence as ExportFileAs, but the target is given as a folder reference.
                ImporterImport.ACS_Importer_exportFile(nativeExporter, localFileUtf8, folderRef.NativeReference,
                                                       call.Keep(wrapOnCompletionFuture (call.Answer(onCompletion))),
                                                       call.Keep(wrapOnErrorFuture(call.Answer(onError))),
                                                       call.Keep(wrapOnProgressFuture(onProgress)),
                                                       context
                                                      );
                ErrorException.CheckExceptionStatus();
                FutureImport.ACS_Future_get( context.context );
                ErrorException.CheckExceptionStatus();
            }
            finally
            {
                FutureImport.ACS_Future_free( context.context );
            }
        }

        /// <summary>
        /// <c>DeleteFile</c> Deletes a file from the CameraFileSystem, if the current user has sufficient permissions.
        /// </summary>
        internal void DeleteFile( FileReferenceACS fileToDelete, Action onCompletion, Action<Error> onError)
        {
            ImporterImport.ACS_CallbackContext context = GetFutureContext();
            var call = new PendingCall();
            try
            {
                // No progress callback here; only completion and error report back.
                ImporterImport.ACS_Importer_deleteFile(nativeExporter, fileToDelete.NativeReference,
                                                       call.Keep(wrapOnCompletionFuture(call.Answer(onCompletion))),
                                                       call.Keep(wrapOnErrorFuture(call.Answer(onError))),
                                                       context );
                ErrorException.CheckExceptionStatus();
                FutureImport.ACS_Future_get( context.context );
                ErrorException.CheckExceptionStatus();
            }
            finally
            {
                FutureImport.ACS_Future_free( context.context );
            }
        }

        /// <summary>
        /// The file pointer is wrapped as borrowed, so disposing the FileReference in the event
        /// args does not free the native reference.
        /// </summary>
        internal static ImporterImport.ACS_OnProgress wrapOnProgressFuture(Action<ImportExportProgressEventArgs> onProgress) => (nint file , Int32 current, Int32 total, nint context) =>
        {
            onProgress( new( ( new FileReference( new( file, true ) ) ), current, total ) );
        };
        /// <summary>
        /// The future's value is set before the caller's action runs; if setting it fails, the
        /// check throws and onCompletion is not called.
        /// </summary>
        internal static PropertyACS.ACS_OnCompletion wrapOnCompletionFuture( Action onCompletion ) => (future ) =>
        {
            FutureImport.ACS_Future_setValue( future, PropertyACS.NoContext );
            ErrorException.CheckExceptionStatus();
            onCompletion();
        };
        /// <summary>
        /// The native error is stored in the future passed as context, then wrapped as an Error for
        /// the caller; a failed setError throws before onError runs.
        /// </summary>
        internal static PropertyACS.ACS_OnError wrapOnErrorFuture(Action<Error> onError) => (err,context)=> {
                FutureImport.ACS_Future_setError(context,err);
                ErrorException.CheckExceptionStatus();
                onError(new Error(new(err)));

        };
    }
}
