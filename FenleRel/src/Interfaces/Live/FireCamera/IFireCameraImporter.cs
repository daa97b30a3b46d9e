/*
 * Boot logo importer contract: copies a camera file reference into a local folder with an
 * overwrite flag, in sync and Task form, reporting progress, completion or an Error through
 * events; CancelAll has no arguments.
 */
using System;
using System.Threading.Tasks;
using FenleRel.Import;
using FenleRel.Live;
namespace FenleRel.Interfaces.Live.FireCamera
{
    public interface IFireCameraImporter
    {
        event EventHandler<ImportExportProgressEventArgs> ImportProgress;
        event EventHandler ImportCompletion;
        event EventHandler<Error> ImportFailure;

        void ImportBootlogo(FileReference fileReference, string localFolder, bool overwrite);
        Task ImportBootlogoAsync(FileReference fileReference, string localFolder, bool overwrite);
        void CancelAll();
    }
}
