/*
 * Asynchronous importer contract that lists images or work folders under a folder reference,
 * optionally recursively. It imports single files either into a destination folder or under a
 * chosen file name, with an overwrite flag. Progress is reported through separate import and
 * export events, and CancelAll takes no arguments.
 */
using System;
using System.Threading.Tasks;
using FenleRel.Import;
using FenleRel.Interfaces.Live;
using FenleRel.Live;
namespace FenleRel.Interfaces.Import
{
    public interface IImporter
    {
        event EventHandler<ImportExportProgressEventArgs> ImportProgress;
        event EventHandler<ImportExportProgressEventArgs> ExportProgress;

        Task<IFileInfoList> ListImages(FolderReference folderReference, bool recursive);
        Task<IFolderInfoList> ListWorkFolders(FolderReference folderReference, bool recursive);

        Task<bool> ImportFile(FileReference fileRef, string destinationFolder, bool overwrite);
        Task<bool> ImportFileAs(FileReference file, bool overwrite, string destinationFileName);

        void CancelAll();
    }
}
