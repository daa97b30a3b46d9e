/*
 * Takes snapshots on a remote device and reads or changes its storage file format. Snapshots go to
 * one of three targets: device storage, local files or folders, or memory. Each target has a
 * blocking form that returns an ACS wrapper and a callback form that returns once the request is
 * issued. Callback forms build native callbacks from the matching wrapOnReceived overload and
 * PropertyACS.wrapOnError, routed through a PendingCall. File format access goes through
 * PropertyACS, using a property handle fetched fresh on each call.
 */
using System;
using FenleRel.Exceptions;
using FenleRel.Internal.Utils;

namespace FenleRel.Internal.ACSWrappers;

using FenleRel.Interfaces.Image;
using FenleRel.Image;
using DllImport.Live;

internal class StorageACS
{
    private readonly nint nativeRemoteControl;

    internal StorageACS(nint remote)
    {
        nativeRemoteControl = remote;
    }

    /// <summary>
    /// Blocks until native code returns the stored image handle; the new wrapper frees that handle
    /// when it is disposed.
    /// </summary>
    internal StoredImageACS Snapshot()
    {
        var image = new StoredImageACS(StorageImport.ACS_Remote_Storage_snapshot_executeSync(nativeRemoteControl));
        ErrorException.CheckExceptionStatus();
        return image;
    }

    internal void Snapshot(Action<IStoredImage> onReceived, Action<Exception> onError)
    {
        // The delegates stay referenced by the pending call until native code answers.
        var call = new PendingCall();
        // NoContext is passed as the context argument; the wrapOnReceived callbacks ignore the
        // context they receive.
        StorageImport.ACS_Remote_Storage_snapshot_execute(nativeRemoteControl,
            call.Keep(wrapOnReceived(call.Answer(onReceived))),
            call.Keep(PropertyACS.wrapOnError(call.Answer(onError))),
            PropertyACS.NoContext);
        ErrorException.CheckExceptionStatus();
    }

    internal StoredLocalImageACS SnapshotToLocal(string destinationFolder)
    {
        // The folder path is encoded as a UTF-8 C string before the native call.
        var destinationFolderBytes = CStringMarshaler.ToUtf8CString(destinationFolder);
        var image = new StoredLocalImageACS(StorageImport.ACS_Remote_Storage_snapshotToLocal_executeSync(
            nativeRemoteControl, destinationFolderBytes));
        ErrorException.CheckExceptionStatus();
        return image;
    }

    internal void SnapshotToLocal(string destinationFolder, Action<IStoredLocalImage> onReceived, Action<Exception> onError)
    {
        var destinationFolderBytes = CStringMarshaler.ToUtf8CString(destinationFolder);
        var call = new PendingCall();
        StorageImport.ACS_Remote_Storage_snapshotToLocal_execute(nativeRemoteControl,
            call.Keep(wrapOnReceived(call.Answer(onReceived))),
            call.Keep(PropertyACS.wrapOnError(call.Answer(onError))),
            PropertyACS.NoContext, destinationFolderBytes);

        ErrorException.CheckExceptionStatus();
    }

    internal StoredLocalImageACS SnapshotToLocalFile(string destinationFile, string destinationVisualFile)
    {
        // Both paths are encoded separately and passed in this order: destinationFile first, then
        // destinationVisualFile.
        var destinationFileBytes = CStringMarshaler.ToUtf8CString(destinationFile);
        var destinationVisualFileBytes = CStringMarshaler.ToUtf8CString(destinationVisualFile);
        var image = new StoredLocalImageACS(StorageImport.ACS_Remote_Storage_snapshotToLocalFile_executeSync(
            nativeRemoteControl, destinationFileBytes, destinationVisualFileBytes));
        ErrorException.CheckExceptionStatus();
        return image;
    }

    internal void SnapshotToLocalFile(string destinationFile, string destinationVisualFile, Action<IStoredLocalImage> onReceived,
        Action<Exception> onError)
    {
        var destinationFileBytes = CStringMarshaler.ToUtf8CString(destinationFile);
        var destinationVisualFileBytes = CStringMarshaler.ToUtf8CString(destinationVisualFile);
        var call = new PendingCall();
        StorageImport.ACS_Remote_Storage_snapshotToLocalFile_execute(nativeRemoteControl,
            call.Keep(wrapOnReceived(call.Answer(onReceived))),
            call.Keep(PropertyACS.wrapOnError(call.Answer(onError))),
            PropertyACS.NoContext, destinationFileBytes, destinationVisualFileBytes);

        ErrorException.CheckExceptionStatus();
    }

    internal StoredMemoryImageACS SnapshotToMemory()
    {
        // No path is given; the image stays in memory and is read back through
        // StoredMemoryImageACS.
        var image = new StoredMemoryImageACS(
            StorageImport.ACS_Remote_Storage_snapshotToMemory_executeSync(nativeRemoteControl));
        ErrorException.CheckExceptionStatus();
        return image;
    }

    internal void SnapshotToMemory(Action<IStoredMemoryImage> onReceived, Action<Exception> onError)
    {
        var call = new PendingCall();
        StorageImport.ACS_Remote_Storage_snapshotToMemory_execute(nativeRemoteControl,
            call.Keep(wrapOnReceived(call.Answer(onReceived))),
            call.Keep(PropertyACS.wrapOnError(call.Answer(onError))),
            PropertyACS.NoContext);

        ErrorException.CheckExceptionStatus();
    }

    internal StorageFileFormat GetRemoteStorageFileFormat()
    {
        // The native integer is cast straight to StorageFileFormat.
        return (StorageFileFormat)PropertyACS.GetIntSync(FileFormatProperty());
    }

    internal void GetRemoteStorageFileFormat(Action<StorageFileFormat> onReceived, Action<Exception> onError)
    {
        // The adapter lambda turns the raw integer into the enum before onReceived sees it.
        PropertyACS.GetIntAsync<StorageFileFormat>(FileFormatProperty(), onReceived, onError,
            value => (StorageFileFormat)value);
    }

    internal void SetRemoteStorageFileFormat(StorageFileFormat newValue)
    {
        PropertyACS.SetIntSync(FileFormatProperty(), (int)newValue);
    }

    internal void SetRemoteStorageFileFormat(StorageFileFormat newValue, Action onCompletion,
        Action<Exception> onError)
    {
        PropertyACS.SetIntAsync(FileFormatProperty(), (int)newValue, onCompletion, onError);
    }

    internal bool IsComboFormat(StorageFileFormat format)
    {
        // Asks native code about the format value alone; this call does not use the remote control
        // handle.
        var isCombo = StorageImport.ACS_Storage_FileFormat_isCombo((int)format);
        ErrorException.CheckExceptionStatus();
        return isCombo;
    }

    /// <summary>
    /// Turns a managed callback into the native delegate for stored images. Each native result
    /// pointer is wrapped in a StoredImageACS and then a StoredImage before onReceived runs.
    /// Overload resolution picks this overload or one of the next two by the callback's image
    /// interface.
    /// </summary>
    private static StorageImport.ACS_StoredImage_OnReceived wrapOnReceived(Action<IStoredImage> onReceived)
    {
        void onImageReceived(nint image, nint context)
        {
            onReceived.Invoke(new StoredImage(new StoredImageACS(image)));
        }

        return onImageReceived;
    }

    /// <summary>
    /// Same pattern for local images, wrapping in StoredLocalImageACS and then StoredLocalImage.
    /// </summary>
    private static StorageImport.ACS_StoredLocalImage_OnReceived wrapOnReceived(Action<IStoredLocalImage> onReceived)
    {
        void onImageReceived(nint image, nint context)
        {
            onReceived.Invoke(new StoredLocalImage(new StoredLocalImageACS(image)));
        }

        return onImageReceived;
    }

    /// <summary>
    /// Same pattern for memory images, wrapping in StoredMemoryImageACS and then StoredMemoryImage.
    /// </summary>
    private static StorageImport.ACS_StoredMemoryImage_OnReceived wrapOnReceived(Action<IStoredMemoryImage> onReceived)
    {
        void onImageReceived(nint image, nint context)
        {
            onReceived.Invoke(new StoredMemoryImage( new StoredMemoryImageACS(image)));
        }

        return onImageReceived;
    }

    /// <summary>
    /// Fetches the file format property handle from native code; the status check throws before a
    /// bad handle reaches PropertyACS.
    /// </summary>
    private nint FileFormatProperty()
    {
        var value = StorageImport.ACS_Remote_Storage_fileFormat(nativeRemoteControl);
        ErrorException.CheckExceptionStatus();
        return value;
    }
}
