/*
 * Snapshot contract in three result forms: a camera file reference, local files, or memory
 * buffers. Each result is disposable, and each call has a Task twin. The storage file format can
 * be read and set, and IsComboFormat tests a given format.
 */
using System.Threading.Tasks;
using FenleRel.Image;
using FenleRel.Interfaces.Image;
using FenleRel.Internal.ACSWrappers;
namespace FenleRel.Interfaces.Live.RemoteControl
{
    public interface IStorage
    {
        IStoredImage Snapshot();
        Task<IStoredImage> SnapshotAsync();
        /// <summary>
        /// SnapshotToLocal takes a folder; SnapshotToLocalFile takes explicit thermal and visual
        /// file paths.
        /// </summary>
        IStoredLocalImage SnapshotToLocal(string destinationFolder);
        Task<IStoredLocalImage> SnapshotToLocalAsync(string destinationFolder);
        IStoredLocalImage SnapshotToLocalFile(string destinationFile, string destinationVisualFile);
        Task<IStoredLocalImage> SnapshotToLocalFileAsync(string destinationFile, string destinationVisualFile);
        IStoredMemoryImage SnapshotToMemory();
        Task<IStoredMemoryImage> SnapshotToMemoryAsync();
        StorageFileFormat GetRemoteStorageFileFormat();
        Task<StorageFileFormat> GetRemoteStorageFileFormatAsync();
        void SetRemoteStorageFileFormat(StorageFileFormat newValue);
        Task SetRemoteStorageFileFormatAsync(StorageFileFormat newValue);
        bool IsComboFormat(StorageFileFormat format);
    }
}
