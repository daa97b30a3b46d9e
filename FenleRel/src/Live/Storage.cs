/*
 * Implements IStorage over the StorageACS of one RemoteControlACS. Blocking snapshot methods wrap
 * the wrapper's raw result in StoredImage, StoredLocalImage or StoredMemoryImage. The async forms
 * go through TaskWrapper, and the two local-disk variants use CreateSnapshotTask. The remote file
 * format getter, setter and combo check pass straight through.
 */
using FenleRel.Interfaces.Image;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.Utils;
using FenleRel.Interfaces.Live.RemoteControl;
using FenleRel.Image;

namespace FenleRel.Live;

public class Storage : IStorage
{
    private readonly StorageACS storage;

    internal Storage(RemoteControlACS remoteControlACS)
    {
        storage = remoteControlACS.Storage;
    }

    public IStoredImage Snapshot()
    {
        // Each synchronous snapshot wraps the raw result in the matching image class before
        // returning it as its interface type.
        return new StoredImage(storage.Snapshot());
    }

    public Task<IStoredImage> SnapshotAsync()
    {
        return TaskWrapper.CreateTask<IStoredImage>(storage.Snapshot);
    }

    public IStoredLocalImage SnapshotToLocal(string destinationFolder)
    {
        return new StoredLocalImage(storage.SnapshotToLocal(destinationFolder));
    }

    public Task<IStoredLocalImage> SnapshotToLocalAsync(string destinationFolder)
    {
        // Local snapshots use CreateSnapshotTask rather than CreateTask, and the destination
        // folder is passed along as the argument.
        return TaskWrapper.CreateSnapshotTask<IStoredLocalImage>(storage.SnapshotToLocal, destinationFolder);
    }

    public IStoredLocalImage SnapshotToLocalFile(string destinationFile, string destinationVisualFile)
    {
        // Takes two destinations, one for the file and one for the visual file, forwarded in that
        // order.
        return new StoredLocalImage(storage.SnapshotToLocalFile(destinationFile, destinationVisualFile));
    }

    public Task<IStoredLocalImage> SnapshotToLocalFileAsync(string destinationFile, string destinationVisualFile)
    {
        return TaskWrapper.CreateSnapshotTask<IStoredLocalImage>(storage.SnapshotToLocalFile, destinationFile, destinationVisualFile);
    }

    public IStoredMemoryImage SnapshotToMemory()
    {
        return new StoredMemoryImage(storage.SnapshotToMemory());
    }

    public Task<IStoredMemoryImage> SnapshotToMemoryAsync()
    {
        return TaskWrapper.CreateTask<IStoredMemoryImage>(storage.SnapshotToMemory);
    }

    public StorageFileFormat GetRemoteStorageFileFormat()
    {
        return storage.GetRemoteStorageFileFormat();
    }

    public Task<StorageFileFormat> GetRemoteStorageFileFormatAsync()
    {
        return TaskWrapper.CreateTask<StorageFileFormat>(storage.GetRemoteStorageFileFormat);
    }

    public void SetRemoteStorageFileFormat(StorageFileFormat newValue)
    {
        storage.SetRemoteStorageFileFormat(newValue);
    }

    public Task SetRemoteStorageFileFormatAsync(StorageFileFormat newValue)
    {
        return TaskWrapper.CreateTask<StorageFileFormat>(storage.SetRemoteStorageFileFormat, newValue);
    }

    /// <summary>
    /// A pure query that checks the given format without changing the stored one.
    /// </summary>
    public bool IsComboFormat(StorageFileFormat format)
    {
        return storage.IsComboFormat(format);
    }
} 
