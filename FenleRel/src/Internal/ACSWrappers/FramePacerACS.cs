using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Tools;
using FenleRel.Internal.Utils;
using FenleRel.Tools;
using System;
using System.Linq;
namespace FenleRel.Internal.ACSWrappers
{
    /// <summary>
    /// <c>FramePacerACS</c> Represents a wrapper of the native ACS_FramePacer that exposes managed-type methods for usage in C#.
    /// </summary>
    internal class FramePacerACS : DisposableObject
    {
        private readonly nint nativeFramePacer;

        /// <summary>
        /// Constructor using the fps as int. Fps must be >= 0, if <c>100</c> it will pace at 100 fps.
        /// If <c>0</c> there will be no pacing. If <c>-1</c> the value of the ACS_FRAMEPACER_FRAMERATE environment variable will be used.
        /// </summary>
        internal FramePacerACS(int fps)
        {
            // Logging is off and the log interval is zero at creation. Use SetLogging and
            // SetLogInterval to turn them on.
            nativeFramePacer = FramePacerImport.ACS_FramePacer_alloc( fps ,false,0);
            ErrorException.CheckExceptionStatus();

        }

        protected override void DisposeUnmanagedResources()
        {
            // The native pacer is freed before the base class disposes its own resources.
            FramePacerImport.ACS_FramePacer_free( nativeFramePacer );
            base.DisposeUnmanagedResources();
        }

        /// <summary>
        /// <c>GetFrameRate</c> Gets the target frame rate in Hz.
        /// </summary>
        internal double GetFrameRate()
        {
            var res= FramePacerImport.ACS_FramePacer_getFrameRate( nativeFramePacer );
            ErrorException.CheckExceptionStatus();
            return res;
        }

        /// <summary>
        /// <c>SetFrameRate</c> Sets the target frame rate in Hz. Set to 0.0 for no limit or -1.0 to read from the environment variable
        /// </summary>
        internal void SetFrameRate( double fps )
        {
            // 0.0 removes the limit and -1.0 reads the rate from the environment variable. For
            // example, 50.0 gives a target of 20000 us per frame.
            FramePacerImport.ACS_FramePacer_setFrameRate( nativeFramePacer, fps );
            ErrorException.CheckExceptionStatus();
        }

        /// <summary>
        /// <c>GetLogging</c> Gets whether the verbose-log-messages are enabled
        /// </summary>
        internal bool GetLogging()
        {
            var res= FramePacerImport.ACS_FramePacer_getLogging( nativeFramePacer );
            ErrorException.CheckExceptionStatus();
            return res;
        }

        /// <summary>
        /// <c>SetLogging</c> Enables or disables the verbose-log-messages with the actual and target frame-rates,
        /// as well as the used- and the remaining-frame-times.
        /// </summary>
        internal void SetLogging(bool enable)
        {
            FramePacerImport.ACS_FramePacer_setLogging( nativeFramePacer, enable );
            ErrorException.CheckExceptionStatus();
        }

        /// <summary>
        /// <c>GetLogInterval</c> Return the interval between each log message in number of frames.
        /// </summary>
        internal int GetLogInterval()
        {
            var res= FramePacerImport.ACS_FramePacer_getLogInterval( nativeFramePacer );
            ErrorException.CheckExceptionStatus();
            return res;
        }

        /// <summary>
        /// <c>SetLogInterval</c> Set interval between each log message in number of frames.
        /// </summary>
        internal void SetLogInterval( int logIntervalInFrames )
        {
            // The interval is counted in frames, so at 50 fps an interval of 100 logs about every
            // 2 seconds.
            FramePacerImport.ACS_FramePacer_setLogInterval( nativeFramePacer, logIntervalInFrames );
            ErrorException.CheckExceptionStatus();
        }

        /// <summary>
        /// <c>Reset</c> Resets the counters inside the FramePacer (but does not change the target fps). Useful in between
        /// different independent steps.
        /// </summary>
        internal void Reset()
        {
            // Counters are cleared but the target rate is kept.
            FramePacerImport.ACS_FramePacer_reset(nativeFramePacer);
            ErrorException.CheckExceptionStatus();
        }

        /// <summary>
        /// <c>FrameSync</c> Create a frame synchronization point, using either frame pacing or no pacing based on user's configuration.
        /// The method is no-op when there is no target frame-rate (i.e. when it's zero).
        /// </summary>
        internal void FrameSync(FrameSynchronizationStrategy frameSynchronizationStrategy)
        {
            // The strategy enum is passed as its Int32 value, so its values must match the native
            // constants.
            FramePacerImport.ACS_FramePacer_frameSync( nativeFramePacer, (Int32)frameSynchronizationStrategy );
            ErrorException.CheckExceptionStatus();
        }

        /// <summary>
        /// <c>UsedFrameTimeUs</c> Get the time frameSync took (in microseconds) the previous call
        /// </summary>
        internal int UsedFrameTimeUs()
        {
            // The value describes the previous frameSync call, so it is zero-based only after
            // Reset or creation.
            var res= FramePacerImport.ACS_FramePacer_usedFrameTimeUS( nativeFramePacer );
            ErrorException.CheckExceptionStatus();
            return res;
        }

        /// <summary>
        /// <c>RemainingFrameTimeUs</c> Get the remaining time waiting inside frameSyncPace (in microseconds) at the previous call.
        /// The time will be zero if the required frame-time was already used before calling frameSyncPace.
        /// If the remaining frame-time when the function was called, the time at the function exit will be zero,
        /// which means the return value will be the same as the parameter.
        /// </summary>
        internal int RemainingFrameTimeUs()
        {
            // The result is zero when the frame budget was already spent before the sync point.
            var res= FramePacerImport.ACS_FramePacer_remainingFrameTimeUS( nativeFramePacer );
            ErrorException.CheckExceptionStatus();
            return res;
        }
    }
}
