/*
 * Disposable pair of thermal and visual file references backed by a StoredImageACS. Each getter
 * wraps a new FileReference around what the wrapper returns.
 */
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Image;
using FenleRel.Internal.Utils;
using FileReference = FenleRel.Live.FileReference;

namespace FenleRel.Image;

public class StoredImage : DisposableObject, Interfaces.Image.IStoredImage
{
    private readonly StoredImageACS storedImageACS;

    internal StoredImage(StoredImageACS storedImage)
    {
        storedImageACS = storedImage;
    }

    public FileReference GetThermalImage()
    {
        return new FileReference(storedImageACS.GetThermalImage());
    }

    public FileReference GetVisualImage()
    {
        return new FileReference(storedImageACS.GetVisualImage());
    }
}
