/*
 * Tests the camera importer. It first places a known file on the camera with the fire-camera
 * exporter, then lists the images folder and the work folders. It downloads the file once under a
 * chosen name and once into a folder, keeping the camera's name. The camera file is deleted at the
 * end.
 */
using System.Reflection;
using FenleRel;
using FenleRel.Exceptions;
using FenleRel.Live;
using Xunit;

public class ImporterTests
{
    // No public member names a camera folder, so the reference is built as the library builds one.
    private static FolderReference Folder(string path)
    {
        // Creates the internal ACS folder wrapper by reflection and passes it to FolderReference's
        // non-public constructor, so renaming either breaks this at run time and not at compile
        // time.
        var acsType = typeof(FolderReference).Assembly.GetType("FenleRel.Internal.ACSWrappers.FolderReferenceACS")!;
        var acs = Activator.CreateInstance(acsType, Location.ImageBase, path);
        return (FolderReference)Activator.CreateInstance(typeof(FolderReference),
            BindingFlags.Instance | BindingFlags.NonPublic, null, [acs], null)!;
    }

    [Fact]
    public async Task CameraImage_IsListedAndDownloadsByteForByte()
    {
        using var cam = new ConnectedCamera();
        var dir = Directory.CreateTempSubdirectory().FullName;
        var picture = Path.Combine(dir, "picture.jpg");
        // Writes 5000 bytes of i × 7 wrapped into a byte, a pattern that a truncated or reordered
        // copy would not match.
        File.WriteAllBytes(picture, Enumerable.Range(0, 5000).Select(i => (byte)(i * 7)).ToArray());
        var onCamera = (FileReference)FileReference.FromPath("/images/importer_test.jpg");
        var exporter = cam.Remote.FireCameraControl.GetFireCameraExporter();
        // The boot-logo export serves here only to write a file to an arbitrary camera path.
        exporter.ExportBootlogo(onCamera, picture);

        var importer = cam.Camera.GetImporter();
        var images = await importer.ListImages(Folder("/images"), false);
        var info = Enumerable.Range(0, (int)images.GetSize()).Select(i => images.GetFileInfo((uint)i))
            .Single(f => f.GetName() == "importer_test.jpg");
        Assert.Equal(5000, info.GetSize());
        Assert.False(info.IsDirectory());
        Assert.Equal("/images/importer_test.jpg", info.GetFileReference().GetPath());
        var folders = await importer.ListWorkFolders(Folder("/"), false);
        Assert.Contains("images", Enumerable.Range(0, (int)folders.GetSize()).Select(i => folders.GetFolderInfo(i).GetName()));

        var copy = Path.Combine(dir, "copy.jpg");
        long done = 0;
        importer.ImportProgress += (_, e) => done = e.Current;
        Assert.True(await importer.ImportFileAs((FileReference)info.GetFileReference(), false, copy));
        Assert.Equal(5000, done);
        Assert.Equal(File.ReadAllBytes(picture), File.ReadAllBytes(copy));
        // copy already exists from the import above, so importing onto it again fails and does not
        // overwrite it.
        var e = await Assert.ThrowsAsync<ErrorException>(() => importer.ImportFileAs(onCamera, false, copy));
        Assert.Equal($"{copy} already exists", e.Error.GetErrorMessage());
        // ImportFile keeps the camera file's name inside the given folder.
        Assert.True(await importer.ImportFile((FileReference)info.GetFileReference(), dir, false));
        Assert.Equal(File.ReadAllBytes(picture), File.ReadAllBytes(Path.Combine(dir, "importer_test.jpg")));
        exporter.DeleteBootlogo(onCamera);
    }
}
