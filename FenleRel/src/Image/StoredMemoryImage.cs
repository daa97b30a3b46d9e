/*
 * Disposable holder whose thermal and visual images come back as ByteBuffer objects. Each call
 * builds a new ByteBuffer, through its internal constructor, around the StoredMemoryImageACS
 * result.
 */
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Image;
using FenleRel.Internal.Utils;

namespace FenleRel.Image;

public class StoredMemoryImage : DisposableObject, Interfaces.Image.IStoredMemoryImage
{
    private readonly StoredMemoryImageACS storedMemoryImageACS;

    internal StoredMemoryImage(StoredMemoryImageACS storedMemoryImage)
    {
        storedMemoryImageACS = storedMemoryImage;
    }

    public ByteBuffer GetThermalImage()
    {
        return new ByteBuffer(storedMemoryImageACS.GetThermalImage());
    }

    public ByteBuffer GetVisualImage()
    {
        return new ByteBuffer(storedMemoryImageACS.GetVisualImage());
    }
}
