/*
 * Disposable holder of a stored image's thermal and visual entries, returned as strings read
 * straight from a StoredLocalImageACS. Unlike StoredImage and StoredMemoryImage, it makes no new
 * wrapper object per call.
 */
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Image;
using FenleRel.Internal.Utils;

namespace FenleRel.Image;

public class StoredLocalImage : DisposableObject, Interfaces.Image.IStoredLocalImage
{
    private readonly StoredLocalImageACS storedLocalImageACS;

    internal StoredLocalImage(StoredLocalImageACS storedLocalImage)
    {
        storedLocalImageACS = storedLocalImage;
    }

    public string GetThermalImage()
    {
        return storedLocalImageACS.GetThermalImage();
    }

    public string GetVisualImage()
    {
        return storedLocalImageACS.GetVisualImage();
    }
}
