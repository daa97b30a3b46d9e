/*
 * Managed handle around a ByteBufferACS, built either from caller bytes or by StoredMemoryImage;
 * its contents can be read only inside this assembly.
 */
using FenleRel.Internal.ACSWrappers;

namespace FenleRel.Image;

public class ByteBuffer
{
    private readonly ByteBufferACS byteBufferACS;

    public ByteBuffer(byte[] data, long size)
    {
        byteBufferACS = new ByteBufferACS(data, size);
    }

    internal ByteBuffer(ByteBufferACS buffer)
    {
        byteBufferACS = buffer;
    }

    internal byte[] Data()
    {
        return byteBufferACS.Data();
    }

    internal int Size()
    {
        return byteBufferACS.Size();
    }
}
