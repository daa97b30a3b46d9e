/*
 * Exposes a streamer as an IRenderer through one conversion.
 */
using FenleRel.Image;
using FenleRel.Interfaces.Image;
namespace FenleRel.Interfaces.Live
{
    public interface IStreamer
    {
        IRenderer AsRenderer();
    }
}
