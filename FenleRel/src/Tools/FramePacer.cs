using FenleRel.Internal.ACSWrappers;

namespace FenleRel.Tools
{
    /// <summary>
    /// Only the constructor and GetFrameRate are public; all other pacing controls stay internal to
    /// the library.
    /// </summary>
    public class FramePacer
    {
        private readonly FramePacerACS framePacerCts;

        /// <summary>
        /// The rate is an int here, but SetFrameRate and GetFrameRate use double.
        /// </summary>
        public FramePacer(int fps)
        {
            framePacerCts = new FramePacerACS(fps);
        }

        public double GetFrameRate()
        {
            return framePacerCts.GetFrameRate();
        }

        internal void SetFrameRate(double fps)
        {
            framePacerCts.SetFrameRate(fps);
        }

        internal bool GetLogging()
        {
            return framePacerCts.GetLogging();
        }

        internal void SetLogging(bool enable)
        {
            framePacerCts.SetLogging(enable);
        }

        internal int GetLogInterval()
        {
            return framePacerCts.GetLogInterval();
        }

        internal void SetLogInterval(int logIntervalInFrames)
        {
            framePacerCts.SetLogInterval(logIntervalInFrames);
        }

        internal void Reset()
        {
            framePacerCts.Reset();
        }

        internal void FrameSync(FrameSynchronizationStrategy frameSynchronizationStrategy)
        {
            framePacerCts.FrameSync(frameSynchronizationStrategy);
        }


        /// <summary>
        /// Times are in microseconds, as the Us suffix says, and come from the native pacer.
        /// </summary>
        internal int UsedFrameTimeUs()
        {
            return framePacerCts.UsedFrameTimeUs();
        }


        internal int RemainingFrameTimeUs()
        {
            return framePacerCts.RemainingFrameTimeUs();
        }
    }
}
