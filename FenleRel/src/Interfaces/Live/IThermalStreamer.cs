/*
 * Thermal streamer that converts to a streamer or colorizer and passes an IThermalImage to a
 * caller's callback.
 */
using System;
using FenleRel.Image;
using FenleRel.Interfaces.Image;
namespace FenleRel.Interfaces.Live
{
    public interface IThermalStreamer
    {
        IStreamer AsStreamer();
        IColorizer AsColorizer();

        void WithThermalImage(Action<IThermalImage> func);
    }
}
