/*
 * Tests the connected camera's remote controls: focus, scale, image parameters and storage
 * snapshots. The tests that change camera settings end with a factory reset so the next test sees
 * the defaults again. The snapshot and missing-folder tests change no setting and skip it. Several
 * expected values come from the scene the camera delivers, whose top-left and top-right pixels
 * read 20 °C and 120 °C; auto-adjust picks the same limits.
 */
using FenleRel.Exceptions;
using FenleRel.Image;
using Scale = FenleRel.Live.Scale;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Live;
using Xunit;

public class RemoteControlTests
{
    [Fact]
    public async Task Focus_AutofocusFocusesOnTheObject_AndEachMoveStepsBySpeed()
    {
        using var cam = new ConnectedCamera();
        var focus = cam.Remote.Focus;
        var heard = new List<double>();
        focus.SubscribeDistance(heard.Add);
        // Object distance 4.0 is where autofocus settles, giving the first value heard.
        cam.Remote.ImageParameters.SetDistance(4.0);

        await focus.AutoFocusAsync();
        focus.DistanceStartIncrease(FocusSpeed.Fast);
        focus.DistanceStop();
        await focus.DistanceStartDecreaseAsync(FocusSpeed.Slow);
        await focus.DistanceStopAsync();
        await focus.SetCalculationMethodAsync(FocusCalculationMethod.Laser);

        Assert.Equal(4.09, focus.GetDistance(), 9);
        // A fast move steps by 0.1 and a slow move by 0.01, so 4.0 → 4.1 → 4.09. Rounding to 9
        // places absorbs the floating-point error in 4.1 − 0.01.
        Assert.Equal(new[] { 4.0, 4.1, 4.09 }, heard.Select(d => Math.Round(d, 9)));
        Assert.Equal(FocusCalculationMethod.Laser, focus.GetCalculationMethod());
        focus.UnsubscribeDistance();
        cam.Remote.System.FactoryReset();
    }

    [Fact]
    public async Task Scale_ManualLimitsAreKept_AutoAdjustFitsThemToTheScene()
    {
        using var cam = new ConnectedCamera();
        var scale = (Scale)cam.Remote.Scale;
        scale.SetAutoAdjust(false);
        scale.SetScaleMin(new ThermalValue(50, TemperatureUnit.Celsius));
        await scale.SetScaleMaxAsync(new ThermalValue(80, TemperatureUnit.Celsius));
        scale.SetScaleActive(false);
        var range = new TemperatureRange { min = new(0, TemperatureUnit.Celsius), max = new(500, TemperatureUnit.Celsius) };
        scale.SetTemperatureRange(range);

        // With auto-adjust off, the manual limits and the range come back unchanged.
        Assert.Equal(50, scale.GetScaleMin().value);
        Assert.Equal(80, (await scale.GetScaleMaxAsync()).value);
        Assert.False(scale.GetScaleActive());
        Assert.Equal(range, await scale.GetTemperatureRangeAsync());

        await scale.SetAutoAdjustAsync(true);
        Assert.True(scale.GetAutoAdjust());
        // Turning auto-adjust on replaces the manual 50..80 with the scene's 20..120 °C.
        Assert.Equal(20, scale.GetScaleMin().value, 6);
        Assert.Equal(120, scale.GetScaleMax().value, 6);
        cam.Remote.System.FactoryReset();
    }

    [Fact]
    public async Task ImageParameters_ASetIsReadBackAndHeard_UntilUnsubscribed()
    {
        using var cam = new ConnectedCamera();
        var parameters = cam.Remote.ImageParameters;
        var emissivities = new List<double>();
        var reflected = new List<ThermalValue>();
        parameters.SubscribeEmissivity(emissivities.Add);
        parameters.SubscribeReflectedTemperature(reflected.Add);
        GC.Collect(); // the subscribers handed to the camera outlive a collection
        GC.WaitForPendingFinalizers();

        parameters.SetEmissivity(0.8);
        await parameters.SetReflectedTemperatureAsync(new ThermalValue(35, TemperatureUnit.Celsius));
        Assert.Equal(0.8, await parameters.GetEmissivityAsync());
        Assert.Equal(35, parameters.GetReflectedTemperature().value);
        Assert.Equal(new[] { 0.8 }, emissivities);
        Assert.Equal(35, Assert.Single(reflected).value);

        parameters.UnsubscribeEmissivity();
        parameters.UnsubscribeReflectedTemperature();
        parameters.SetEmissivity(0.7);
        parameters.SetReflectedTemperature(new ThermalValue(30, TemperatureUnit.Celsius));
        // After unsubscribing, the sets to 0.7 and 30 °C are not heard, so each list still holds
        // one value.
        Assert.Single(emissivities);
        Assert.Single(reflected);
        cam.Remote.System.FactoryReset();
    }

    [Fact]
    public async Task Storage_ASnapshotIsAThermalImageOfTheScene_LocallyAndOnTheCamera()
    {
        using var cam = new ConnectedCamera();
        var file = Path.Combine(Directory.CreateTempSubdirectory().FullName, "snapshot.jpg");
        using var local = await cam.Remote.Storage.SnapshotToLocalFileAsync(file, "");
        var image = ThermalImage.OpenFromFile(local.GetThermalImage());
        // The snapshot has the camera's full resolution width, and its top corners hold the
        // scene's 20 °C and 120 °C.
        Assert.Equal(cam.Remote.GetCameraInformation().ResolutionWidth, image.GetWidth());
        Assert.Equal(20, image.GetValueAt(0, 0).value, 2);
        Assert.Equal(120, image.GetValueAt(image.GetWidth() - 1, 0).value, 2);

        using var onCamera = cam.Remote.Storage.Snapshot();
        // A snapshot kept on the camera is named under /images as IR_ followed by four digits.
        Assert.Matches(@"^/images/IR_\d{4}\.jpg$", onCamera.GetThermalImage().GetPath());
    }

    [Fact]
    public async Task Storage_ComboFormatsAddAVisualPicture_OthersHaveNone()
    {
        using var cam = new ConnectedCamera();
        var storage = cam.Remote.Storage;
        var folder = Directory.CreateTempSubdirectory().FullName;
        Assert.Equal(StorageFileFormat.Jpeg, storage.GetRemoteStorageFileFormat());
        // Plain JPEG is not a combo format, so its snapshot carries only a thermal image, and
        // asking for the visual one throws.
        Assert.False(storage.IsComboFormat(StorageFileFormat.Jpeg));

        using (var plain = storage.SnapshotToLocal(folder))
        {
            Assert.True(File.Exists(plain.GetThermalImage()));
            Assert.Contains("no visual image", Assert.Throws<ErrorException>(() => plain.GetVisualImage()).Error.GetErrorMessage());
        }

        await storage.SetRemoteStorageFileFormatAsync(StorageFileFormat.IrVisual);
        Assert.True(storage.IsComboFormat(await storage.GetRemoteStorageFileFormatAsync()));
        using (var combo = await storage.SnapshotToLocalAsync(folder))
            Assert.Equal(2, new[] { combo.GetThermalImage(), combo.GetVisualImage() }.Where(File.Exists).Distinct().Count());
        using (var memory = storage.SnapshotToMemory())
            Assert.NotNull(memory.GetVisualImage());
        cam.Remote.System.FactoryReset();
    }

    [Fact]
    public void Storage_SnapshotToAMissingFolderFails()
    {
        using var cam = new ConnectedCamera();
        var missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        // A random GUID name under the temp path gives a folder that does not exist.
        var e = Assert.Throws<ErrorException>(() => cam.Remote.Storage.SnapshotToLocal(missing));

        Assert.Equal($"no such folder: {missing}", e.Error.GetErrorMessage());
    }
}
