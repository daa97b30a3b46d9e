/*
 * Wraps a native frame pacer created with a target frame rate. Only GetFrameRate is public;
 * setting the rate, logging control, reset, synchronization and the frame-time queries are
 * internal and forward unchanged to the native object.
 */
using FenleRel.Internal.ACSWrappers;

namespace FenleRel.Tools
{
    public class FramePacer
    {
        private readonly FramePacerACS framePacerACS;

        /// <summary>
        /// The rate is taken here as an int, but SetFrameRate accepts a double and GetFrameRate
        /// returns a double.
        /// </summary>
        public FramePacer(int fps)
        {
            framePacerACS = new FramePacerACS(fps);
        }

        public double GetFrameRate()
        {
            return framePacerACS.GetFrameRate();
        }

        internal void SetFrameRate(double fps)
        {
            framePacerACS.SetFrameRate(fps);
        }

        internal bool GetLogging()
        {
            return framePacerACS.GetLogging();
        }

        internal void SetLogging(bool enable)
        {
            framePacerACS.SetLogging(enable);
        }

        internal int GetLogInterval()
        {
            return framePacerACS.GetLogInterval();
        }

        /// <summary>
        /// The parameter name gives the value as a count of frames between log entries.
        /// </summary>
        internal void SetLogInterval(int logIntervalInFrames)
        {
            framePacerACS.SetLogInterval(logIntervalInFrames);
        }

        internal void Reset()
        {
            framePacerACS.Reset();
        }

        internal void FrameSync(FrameSynchronizationStrategy frameSynchronizationStrategy)
        {
            framePacerACS.FrameSync(frameSynchronizationStrategy);
        }


        internal int UsedFrameTimeUs()
        {
            return framePacerACS.UsedFrameTimeUs();
        }


        internal int RemainingFrameTimeUs()
        {
            return framePacerACS.RemainingFrameTimeUs();
        }
    }
}
