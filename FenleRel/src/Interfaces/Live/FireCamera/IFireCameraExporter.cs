/*
 * Boot logo exporter contract: export against a camera file reference using a local file, or
 * delete that reference, each in sync and Task form. Outcomes arrive as events for progress,
 * completion, and failure carrying an Error, with a separate pair for delete.
 */
using System;
using System.Threading.Tasks;
using FenleRel.Import;
using FenleRel.Live;
namespace FenleRel.Interfaces.Live.FireCamera
{
    public interface IFireCameraExporter
    {
        event EventHandler<ImportExportProgressEventArgs> ExportProgress;
        event EventHandler ExportCompletion;
        event EventHandler<Error> ExportFailure;
        event EventHandler DeleteCompletion;
        event EventHandler<Error> DeleteFailure;

        void ExportBootlogo(FileReference fileReference, string localFile);
        Task ExportBootlogoAsync(FileReference fileRef, string localFile);
        void DeleteBootlogo(FileReference fileRef);
        Task DeleteBootlogoAsync(FileReference fileRef);
    }
}
