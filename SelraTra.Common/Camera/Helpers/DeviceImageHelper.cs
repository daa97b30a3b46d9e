using System.Windows.Media;
using SelraTra.Common.Utils;

namespace SelraTra.Common.Camera.Helpers;

public static class DeviceImageHelper
{
    /// <summary>
    /// The picture of a model in a size, e.g. ("Ex", "K45", "Large") gives Images/Ex/K45_Large.png
    /// of this assembly; null (a blank image) where no picture is shipped.
    /// </summary>
    public static ImageSource GetDeviceImage(string family, string model, string size)
    {
        return Extensions.LoadBitmapSourceFromImageSourceUri($"pack://application:,,,/SelraTra.Common;component/Images/{family}/{model}_{size}.png");
    }
}
