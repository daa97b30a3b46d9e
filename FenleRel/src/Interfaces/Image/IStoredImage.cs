/*
 * Disposable snapshot result referring to its thermal and visual images as file references.
 */
using System;
using FenleRel.Live;
namespace FenleRel.Interfaces.Image
{
    public interface IStoredImage : IDisposable
    {
        FileReference GetThermalImage();
        FileReference GetVisualImage();
    }
}
