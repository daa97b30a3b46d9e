/*
 * Stream contract: start, stop and query the streaming state, read the source and whether it is
 * thermal, and get or set the frame rate alongside its min and max. It also raises image and error
 * events and yields thermal or visual streamers.
 */
using System;
using FenleRel.Live;
namespace FenleRel.Interfaces.Live
{
    public interface IStream
    {
        void Start();
        void Stop();
        bool IsStreaming();
        bool IsThermal();
        StreamSource GetSource();
        double GetFrameRate();
        void SetFrameRate(double hz);
        double GetMinFrameRate();
        double GetMaxFrameRate();
        event EventHandler<ImageReceivedEventArgs> ImageReceived;
        event EventHandler<ImageErrorEventArgs> ImageError;
        IThermalStreamer GetThermalStreamer();
        IVisualStreamer GetVisualStreamer();
    }
}
