/*
 * Recorder states; Stopped is zero and therefore the default.
 */
namespace FenleRel.Internal.ACSWrappers
{
    public enum RecorderState
    {
        Stopped,
        Paused,
        Recording
    }
}
