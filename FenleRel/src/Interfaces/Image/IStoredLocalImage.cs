/*
 * Disposable snapshot result giving its thermal and visual images as local path strings.
 */
using System;
namespace FenleRel.Interfaces.Image
{
    public interface IStoredLocalImage : IDisposable
    {
        string GetThermalImage();
        string GetVisualImage();
    }
}
