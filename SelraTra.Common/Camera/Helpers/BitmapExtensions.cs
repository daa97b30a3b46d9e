using System.IO;
using System.Reflection;
using System.Windows.Media.Imaging;
using SelraTra.Common.Utils;

namespace SelraTra.Common.Camera.Helpers;

/// <summary>
/// Loaded bitmaps are decoded at once and frozen, so they may be made on camera threads and shown on
/// the UI thread.
/// </summary>
public static class BitmapExtensions
{
    /// <summary>
    /// A picture from a WPF resource path ("/Assembly;component/...") or from a manifest resource of
    /// a loaded assembly named exactly so (e.g. @"Ex\General Mode"); null when no resource holds it.
    /// </summary>
    public static BitmapSource FromBinaryEmbeddedResource(string name)
    {
        if (name.StartsWith('/') || name.StartsWith("pack:"))
        {
            return Extensions.LoadBitmapSourceFromImageSourceUri(name);
        }
        Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => !a.IsDynamic && a.GetManifestResourceInfo(name) is not null);
        return FromStream(assembly?.GetManifestResourceStream(name));
    }

    /// <summary>The picture in a file; null when the file is missing or cannot be decoded.</summary>
    public static BitmapSource FromFile(string path)
    {
        try
        {
            return FromStream(File.OpenRead(path));
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>Writes the picture as JPEG (the boot logo's format).</summary>
    public static void SaveToFile(this BitmapSource bitmapSource, string path)
    {
        var encoder = new JpegBitmapEncoder();
        encoder.Frames.Add(BitmapFrame.Create(bitmapSource));
        using FileStream stream = File.Create(path);
        encoder.Save(stream);
    }

    internal static BitmapSource FromStream(Stream stream)
    {
        if (stream is null)
        {
            return null;
        }
        using (stream)
        {
            var bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.StreamSource = stream;
            bitmap.EndInit();
            bitmap.Freeze();
            return bitmap;
        }
    }
}
