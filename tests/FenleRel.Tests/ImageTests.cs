/*
 * Tests thermal-image loading, image settings, colorizing, sequence playback, live streaming and a
 * few tools. The inputs are plain-text P2 images written into a temp folder. Most expected numbers
 * follow from the six-pixel Image constant, where 27315 reads as 0 °C and 37315 as 100 °C. xUnit
 * builds a new class instance for each test, so every test gets a fresh folder from the field
 * initializer, and Dispose deletes it recursively afterwards.
 */
using System.Runtime.InteropServices;
using FenleRel;
using FenleRel.AI;
using FenleRel.Exceptions;
using FenleRel.Image;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Tools;
using Xunit;

/// <summary>Thermal images are the stand-in's P2 files: temperatures in hundredths of a kelvin.</summary>
public class ImageTests : IDisposable
{
    private readonly string folder = Directory.CreateTempSubdirectory("image-tests").FullName;

    public void Dispose() => Directory.Delete(folder, true);

    // 0 °C, 100 °C, 20 °C / 40 °C, 60 °C, 80 °C
    private const string Image = "P2\n# test\n3 2\n65535\n27315 37315 29315\n31315 33315 35315\n";

    private string Write(string name, string text)
    {
        var path = Path.Combine(folder, name);
        File.WriteAllText(path, text);
        return path;
    }

    private static byte[] Pixels(ImageBuffer buffer)
    {
        // Stride can exceed width times bytes per pixel, so the copy takes stride × height bytes
        // to cover every row in full.
        var bytes = new byte[buffer.GetStride() * buffer.GetHeight()];
        Marshal.Copy(buffer.GetData(), bytes, 0, bytes.Length);
        return bytes;
    }

    [Fact]
    public void ThermalImage_FromFileOrMemory_GivesTemperaturesInTheUnitAsked_AndAScaleOverThePixels()
    {
        var image = ThermalImage.OpenFromFile(Write("a.pgm", Image));
        Assert.Equal((3, 2), (image.GetWidth(), image.GetHeight()));
        // Pixel (1,0) holds 37315, which is 373.15 K; with no unit set yet it reads as 100 in
        // Celsius.
        Assert.Equal(100.0, image.GetValueAt(1, 0).value, 6);
        image.SetTemperatureUnit(TemperatureUnit.Kelvin);
        Assert.Equal(TemperatureUnit.Kelvin, image.GetValueAt(1, 0).unit);
        // Row 1, first two pixels: 31315 and 33315, now read in Kelvin as 313.15 and 333.15.
        Assert.Equal(new[] { 313.15, 333.15 }, image.GetValues(new Rectangle { x = 0, y = 1, width = 2, height = 1 }).Select(v => Math.Round(v, 2)));
        var scale = image.GetScale();
        // Before any SetScale, the scale spans the coldest and hottest pixels, 0 °C and 100 °C,
        // shown here in Kelvin.
        Assert.Equal((273.15, 373.15), (Math.Round(scale.GetMin().value, 2), Math.Round(scale.GetMax().value, 2)));
        scale.SetScale(new ThermalValue(10, TemperatureUnit.Celsius), new ThermalValue(50, TemperatureUnit.Celsius));
        // Limits given in Celsius are read back in the image's unit, Kelvin, so 50 °C becomes
        // 323.15.
        Assert.Equal(323.15, scale.GetMax().value, 6);
        Assert.EndsWith("a.pgm", image.GetFileName());
        Assert.False(string.IsNullOrEmpty(image.GetCameraInformation().ModelName));
        Assert.Equal(0, image.GetVoiceAnnotation().Size());

        var fromMemory = ThermalImage.OpenFromMemory(File.ReadAllBytes(Path.Combine(folder, "a.pgm")));
        // (2,1) holds 35315, so 80 °C; an image opened from memory has no file name.
        Assert.Equal(80.0, fromMemory.GetValueAt(2, 1).value, 6);
        Assert.Equal("", fromMemory.GetFileName());
        Assert.True(fromMemory.IsThermalImageFromMemory(Image, Image.Length));
        // A header without the maximum value or any pixel rows is rejected.
        Assert.False(fromMemory.IsThermalImageFromMemory("P2 1 1", 6));
    }

    [Fact]
    public void ImageSettings_ASetterSelectsItsColorDistribution_WithoutSettingsTheDefaults()
    {
        var image = ThermalImage.OpenFromFile(Write("a.pgm", Image));
        Assert.Equal(ColorDistributionMode.TemperatureLinear, image.GetColorDistributionMode());
        var dde = image.GetDdeSettings();
        dde.DetailToBackground = 0.9f;
        // Storing changed DDE settings switches the distribution mode to DDE.
        image.SetDdeSettings(dde);
        Assert.Equal(ColorDistributionMode.DigitalDetailEnhancement, image.GetColorDistributionMode());
        Assert.Equal(0.9f, image.GetDdeSettings().DetailToBackground);
        // Called without an argument, the setter restores the default DDE settings, so the 0.9 no
        // longer holds.
        image.SetDdeSettings();
        Assert.NotEqual(0.9f, image.GetDdeSettings().DetailToBackground);
        image.SetHistogramEqualizationSettings();
        Assert.Equal(ColorDistributionMode.HistogramEqualization, image.GetColorDistributionMode());
    }

    [Fact]
    public void ThermalImage_AMissingOrMalformedFileIsNoThermalImage()
    {
        var good = Write("a.pgm", Image);
        // The header promises 3×2 = 6 pixels but only two follow, which makes the file malformed.
        var malformed = Write("bad.pgm", "P2\n3 2\n65535\n27315 37315\n");
        var missing = Path.Combine(folder, "none.pgm");
        var image = ThermalImage.OpenFromFile(good);
        Assert.True(image.IsThermalImageFromFile(good));
        Assert.False(image.IsThermalImageFromFile(malformed));
        Assert.False(image.IsThermalImageFromFile(missing));

        Assert.Contains("is not a thermal image", Assert.Throws<ErrorException>(() => ThermalImage.OpenFromFile(malformed)).GetMessage());
        Assert.Contains("cannot open", Assert.Throws<ErrorException>(() => ThermalImage.OpenFromFile(missing)).GetMessage());
        // x runs 0..2 for a width of 3, so x = 3 is out of range and throws.
        Assert.Throws<ErrorException>(() => image.GetValueAt(3, 0));
    }

    [Fact]
    public void Colorizer_RendersTheScaleRangeFromBlackToWhite()
    {
        var image = ThermalImage.OpenFromFile(Write("a.pgm", Image));
        var colorizer = image.GetImageColorizer().AsColorizer();
        var renderer = colorizer.AsRenderer();
        renderer.Update();
        var output = renderer.GetImage();
        // Three bytes per pixel and no padding give stride 9 = 3 pixels × 3 bytes.
        Assert.Equal((3, 2, 9, 3, PixelType.U8C3), (output.GetWidth(), output.GetHeight(), output.GetStride(), output.GetBytesPerPixel(), output.GetPixelType()));
        // Auto scale spans 0..100 °C, so values map linearly onto 0..255: 20 °C → 51, 40 → 102, 60
        // → 153, 80 → 204. Only the first channel of each pixel (i % 3 == 0) is compared.
        Assert.Equal(new byte[] { 0, 255, 51, 102, 153, 204 }, Pixels(output).Where((_, i) => i % 3 == 0));

        image.GetScale().SetScale(new ThermalValue(20, TemperatureUnit.Celsius), new ThermalValue(60, TemperatureUnit.Celsius));
        // Auto scale is switched off so that the 20..60 °C limits set above take effect on the
        // next Update.
        colorizer.SetAutoScale(false);
        colorizer.SetRenderScale(true);
        renderer.SetOutputColorSpace(ColorSpace.RGBA);
        renderer.Update();
        Assert.Equal(20.0, colorizer.GetTemperatureRange().min.value, 6);
        // output is the buffer fetched before the change; the renderer updates it in place to four
        // bytes per pixel.
        Assert.Equal((4, PixelType.U8C4, ColorSpace.RGBA), (output.GetBytesPerPixel(), output.GetPixelType(), output.GetColorSpace()));
        // With 20..60 °C, values outside the range clamp: 0 °C → 0, 100 °C → 255, 20 → 0, 40 →
        // 127.5, rounded to 128, and 60 and 80 → 255.
        Assert.Equal(new byte[] { 0, 255, 0, 128, 255, 255 }, Pixels(output).Where((_, i) => i % 4 == 0));
        // Byte 3 is the first pixel's alpha, which is fully opaque.
        Assert.Equal(255, Pixels(output)[3]);
        Assert.Equal(256, colorizer.GetScaleImage().GetHeight());
    }

    [Fact]
    public void SequencePlayer_StepsThroughTheImagesOfOneFile()
    {
        // The file holds the Image frame followed by a second 3×2 frame that is all 27315, that is
        // 0 °C.
        var player = new ThermalSequencePlayer(Write("s.seq", Image + "P2 3 2 65535\n27315 27315 27315 27315 27315 27315\n"));
        Assert.Equal(2ul, player.FrameCount());
        Assert.Equal(100.0, player.GetCurrentFrame().GetValueAt(1, 0).value, 6);
        Assert.True(player.NextFrame());
        // At the last frame NextFrame returns false and stays put, so the current frame is still
        // the all-zero one.
        Assert.False(player.NextFrame());
        Assert.Equal(0.0, player.GetCurrentFrame().GetValueAt(1, 0).value, 6);
        player.FirstFrame();
        Assert.False(player.PreviousFrame());
        player.SetFrameRate(9);
        Assert.Equal(9.0, player.GetFrameRate());

        // The second frame is cut off after its width, and the error names it by its 1-based
        // number.
        Assert.Contains("frame 2", Assert.Throws<ErrorException>(() => new ThermalSequencePlayer(Write("b.seq", Image + "P2 1"))).GetMessage());
    }

    [Fact]
    public void Stream_StartReceivesAFrame_TheThermalStreamerHandsAndRendersIt()
    {
        // There is no using here because the stream must be stopped before the camera is disposed
        // in finally, and IsStreaming is checked after both.
        var cam = new ConnectedCamera();
        Assert.Equal(1, cam.Camera.GetStreamCount());
        var stream = cam.Camera.GetStream(0);
        Assert.True(stream.IsThermal());
        var received = 0;
        stream.ImageReceived += (_, _) => received++;
        stream.Start();
        try
        {
            // Start has already delivered one frame by the time it returns.
            Assert.Equal(1, received);
            Assert.True(stream.IsStreaming());
            var streamer = stream.GetThermalStreamer();
            double hottest = 0;
            streamer.WithThermalImage(image => hottest = image.GetScale().GetMax().value);
            Assert.True(hottest > 500);
            // The streamer's colorizer range ends at the same maximum as the frame's scale.
            Assert.Equal(hottest, streamer.AsColorizer().GetTemperatureRange().max.value);
            var renderer = streamer.AsStreamer().AsRenderer();
            renderer.Update();
            Assert.Equal((320, 240), (renderer.GetImage().GetWidth(), renderer.GetImage().GetHeight()));
            var rate = stream.GetFrameRate();
            stream.SetFrameRate(stream.GetMinFrameRate());
            Assert.Equal(stream.GetMinFrameRate(), stream.GetFrameRate());
            stream.SetFrameRate(rate);
            Assert.Throws<ErrorException>(() => stream.SetFrameRate(stream.GetMaxFrameRate() + 1));
            // A thermal stream has no visual streamer to hand out.
            Assert.Throws<ErrorException>(() => stream.GetVisualStreamer());
        }
        finally
        {
            stream.Stop();
            cam.Dispose();
        }
        Assert.False(stream.IsStreaming());
    }

    [Fact]
    public void Tools_AiModelNeedsItsFile_DebugWindowTakesImages_FramePacerKeepsItsRate()
    {
        // Building the model needs only an existing file; this test does not check its contents.
        _ = new AiModel(Write("model.bin", "weights"));
        Assert.Contains("cannot open", Assert.Throws<ErrorException>(() => new AiModel(Path.Combine(folder, "none.bin"))).GetMessage());

        var renderer = ThermalImage.OpenFromFile(Write("a.pgm", Image)).GetImageColorizer().AsColorizer().AsRenderer();
        renderer.Update();
        var window = new DebugImageWindow("test");
        window.Update(renderer.GetImage());
        Assert.False(window.Poll());

        Assert.Equal(25.0, new FramePacer(25).GetFrameRate());
    }
}
