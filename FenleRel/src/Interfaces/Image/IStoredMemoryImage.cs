/*
 * Disposable snapshot result holding its thermal and visual images as in-memory byte buffers.
 */
using System;
using FenleRel.Image;
namespace FenleRel.Interfaces.Image
{
    public interface IStoredMemoryImage : IDisposable
    {
        ByteBuffer GetThermalImage();
        ByteBuffer GetVisualImage();
    }
}
