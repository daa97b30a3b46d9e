using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using SelraTra.Common.Camera.Helpers;

namespace SelraTra.Common.Utils;

public static class Extensions
{
    /// <summary>Where the mode icons are: the icon's file name follows, e.g. "ModeName_Fire_small.png".</summary>
    public static string ModeIconUriPrefix => "pack://application:,,,/SelraTra.Module.FireCamConfigurator;component/Resources/ModeIcons/";

    /// <summary>The picture at a WPF resource URI, frozen; null when no resource holds it.</summary>
    public static BitmapSource LoadBitmapSourceFromImageSourceUri(string uri)
    {
        try
        {
            return BitmapExtensions.FromStream(Application.GetResourceStream(new Uri(uri, UriKind.RelativeOrAbsolute))?.Stream);
        }
        catch (IOException)
        {
            return null;
        }
    }
}
