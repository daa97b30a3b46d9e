/*
 * Visual streamer whose only member converts it to IStreamer.
 */
namespace FenleRel.Interfaces.Live
{
    public interface IVisualStreamer
    {
        IStreamer AsStreamer();
    }
}
