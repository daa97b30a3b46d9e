/*
 * Tests the fire-camera control reached through a connected camera's remote interface: trigger
 * behaviour, per-mode range and visibility, the current UI mode, and export, import and deletion
 * of the boot logo. Each test opens its own ConnectedCamera in a using block. Where a test changes
 * a setting, it writes the earlier value back or deletes the logo it sent, so later tests start
 * from the same camera state. The boot-logo tests pair the exporter, which sends a local picture
 * to the camera, with the importer, which fetches the logo back into a local folder. They check
 * failures both as a thrown ErrorException and through the failure events.
 */
using FenleRel;
using FenleRel.Exceptions;
using FenleRel.Live;
using Xunit;
using FireCamera = FenleRel.Live.FireCamera.FireCamera;

public class FireCameraTests
{
    [Fact]
    public async Task Settings_TriggerBehaviourAndModeRange_AreReadBack()
    {
        using var cam = new ConnectedCamera();
        var fire = cam.Remote.FireCameraControl;
        var behaviour = fire.GetTriggerBehaviour();
        var offered = await fire.GetAvailableTriggerBehavioursAsync();
        Assert.Equal(offered, fire.GetAvailableTriggerBehaviours());
        // If the camera offers no behaviours, LastOrDefault falls back to the current one, so the
        // set below still runs and only rewrites the same value.
        var chosen = offered.LastOrDefault(behaviour);
        await fire.SetTriggerBehaviourAsync(chosen);
        Assert.Equal(chosen, fire.GetTriggerBehaviour());
        fire.SetTriggerBehaviour(behaviour);

        var mode = fire.GetModeControl(FireCamera.Mode.NfpaBw);
        var range = mode.GetRange();
        var ranges = await mode.GetAvailableRangesAsync();
        // The camera lists range IDs in its own order, 5 then 2, so ranges[1] is the range with ID
        // 2; the list is not in ascending order.
        Assert.Equal(new[] { 5, 2 }, ranges.Select(r => r.rangeID));
        mode.SetRange(ranges[1]);
        // Reading back through the NfpaBw shortcut instead of the mode control shows that both
        // reach the same mode's setting.
        Assert.Equal(ranges[1], await fire.NfpaBw().GetRangeAsync());
        await mode.SetRangeAsync(range);
    }

    [Fact]
    public async Task Modes_ChangeModeAndVisibility_ShowInCurrentAndVisibleModes()
    {
        using var cam = new ConnectedCamera();
        var fire = cam.Remote.FireCameraControl;
        // GetCurrentUIMode is nullable, and the test needs a mode to restore, so a null fails here
        // on .Value and not later.
        var current = fire.GetCurrentUIMode()!.Value;
        Assert.True(fire.GetModeControl(current).GetAvailable());
        fire.ChangeUIMode(FireCamera.Mode.NfpaBw);
        Assert.Equal(FireCamera.Mode.NfpaBw, fire.GetCurrentUIMode());
        fire.ChangeUIMode(current);

        var nfpaBw = fire.NfpaBw();
        var visible = nfpaBw.GetVisible();
        nfpaBw.SetVisible(false);
        Assert.DoesNotContain(FireCamera.Mode.NfpaBw, fire.GetVisibleModes());
        nfpaBw.SetVisible(true);
        Assert.Contains(FireCamera.Mode.NfpaBw, fire.GetVisibleModes());
        Assert.Equal(fire.GetVisibleModes(), await fire.GetVisibleModesAsync());
        nfpaBw.SetVisible(visible);
    }

    [Fact]
    public void BootLogo_ExportedThenImported_ArrivesByteForByte_WithProgress()
    {
        using var cam = new ConnectedCamera();
        var fire = cam.Remote.FireCameraControl;
        var logo = fire.GetBootLogoReference();
        var dir = Directory.CreateTempSubdirectory().FullName;
        var picture = Path.Combine(dir, "logo.jpg");
        // Writes 10000 bytes whose values wrap round 0..255, enough for the export to report
        // progress more than once.
        File.WriteAllBytes(picture, Enumerable.Range(0, 10000).Select(i => (byte)i).ToArray());
        var exporter = fire.GetFireCameraExporter();
        var progress = new List<long>();
        bool exported = false, deleted = false;
        // Every progress event must carry the full 10000 bytes as Total while Current grows.
        exporter.ExportProgress += (_, e) => { progress.Add(e.Current); Assert.Equal(10000, e.Total); };
        exporter.ExportCompletion += (_, _) => exported = true;
        exporter.DeleteCompletion += (_, _) => deleted = true;

        exporter.ExportBootlogo(logo, picture);
        var importer = fire.GetFireCameraImporter();
        var imported = 0L;
        importer.ImportProgress += (_, e) => imported = e.Current;
        var folder = Directory.CreateTempSubdirectory().FullName;
        importer.ImportBootlogo(logo, folder, true);

        Assert.True(exported);
        // Export and import ran synchronously, so the handlers have already fired; more than one
        // progress entry shows the transfer went in steps, and the last one reaches the full size.
        Assert.True(progress.Count > 1);
        Assert.Equal(10000, progress[^1]);
        Assert.Equal(10000, imported);
        // The imported copy takes its name from the last part of the logo's path on the camera.
        Assert.Equal(File.ReadAllBytes(picture), File.ReadAllBytes(Path.Combine(folder, Path.GetFileName(logo.GetPath()))));
        exporter.DeleteBootlogo(logo);
        Assert.True(deleted);
        // Once deleted, the logo is gone from the camera, so importing it again throws.
        Assert.Throws<ErrorException>(() => importer.ImportBootlogo(logo, dir, true));
    }

    [Fact]
    public void BootLogo_MissingPictureOrUnwritableFolder_FailWithTheReason()
    {
        using var cam = new ConnectedCamera();
        var fire = cam.Remote.FireCameraControl;
        var logo = fire.GetBootLogoReference();
        var dir = Directory.CreateTempSubdirectory().FullName;
        var picture = Path.Combine(dir, "logo.jpg");
        var exporter = fire.GetFireCameraExporter();
        Error? exportError = null, importError = null;
        exporter.ExportFailure += (_, e) => exportError = e;

        // No picture has been written yet, so the export fails and gives the same message both as
        // the exception and through ExportFailure.
        var exportFailure = Assert.Throws<ErrorException>(() => exporter.ExportBootlogo(logo, picture));
        Assert.Equal($"cannot read {picture}: No such file or directory", exportFailure.GetMessage());
        Assert.Equal($"cannot read {picture}: No such file or directory", exportError!.GetErrorMessage());

        File.WriteAllText(picture, "logo");
        exporter.ExportBootlogo(logo, picture);
        var importer = fire.GetFireCameraImporter();
        importer.ImportFailure += (_, e) => importError = e;
        // The target path runs through logo.jpg, which is a file, so the folder cannot be created
        // and the system's "Not a directory" reason comes back.
        var importFailure = Assert.Throws<ErrorException>(() => importer.ImportBootlogo(logo, Path.Combine(picture, "in"), true));
        Assert.Contains("Not a directory", importFailure.GetMessage());
        Assert.Contains("Not a directory", importError!.GetErrorMessage());
        exporter.DeleteBootlogo(logo);
    }

    [Fact]
    public async Task BootLogo_AsyncImportOfAMissingLogo_ReportsTheFailureAndCompletes()
    {
        using var cam = new ConnectedCamera();
        var fire = cam.Remote.FireCameraControl;
        var importer = fire.GetFireCameraImporter();
        Error? importError = null;
        importer.ImportFailure += (_, e) => importError = e;

        // No logo is exported in this test, so the import fails; the async call reports the
        // failure through ImportFailure and completes instead of throwing.
        await importer.ImportBootlogoAsync(fire.GetBootLogoReference(), Directory.CreateTempSubdirectory().FullName, true);

        Assert.NotNull(importError);
    }
}
