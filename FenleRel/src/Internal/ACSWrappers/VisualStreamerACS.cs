/*
 * Creates a visual streamer over a native stream and exposes it as a generic streamer. The public
 * constructor and FromStreamSource perform the same allocation from a StreamACS. The factory goes
 * through the private constructor, which only adopts the handle, so the factory checks the native
 * error status itself.
 */
using FenleRel.Exceptions;
using FenleRel.Internal.ACSWrappers.Live;
using FenleRel.Internal.DllImport.Live;
using FenleRel.Internal.Utils;

namespace FenleRel.Internal.ACSWrappers
{
    internal class VisualStreamerACS : DisposableObject
    {
        private readonly nint nativeReference;

        public VisualStreamerACS(StreamACS stream)
        {
            nativeReference = StreamerImport.ACS_VisualStreamer_alloc(stream.nativeStream);
            ErrorException.CheckExceptionStatus();
        }

        private VisualStreamerACS(nint reference)
        {
            nativeReference = reference;
        }

        internal static VisualStreamerACS FromStreamSource(StreamACS stream)
        {
            var refnce = new VisualStreamerACS(StreamerImport.ACS_VisualStreamer_alloc(stream.nativeStream));
            ErrorException.CheckExceptionStatus();
            return refnce;
        }

        internal StreamerACS AsStreamer()
        {
            // Wraps the handle that native code derives from this visual streamer, checking status
            // before returning it.
            var streamer = new StreamerACS(StreamerImport.ACS_VisualStreamer_asStreamer(nativeReference));
            ErrorException.CheckExceptionStatus();
            return streamer;
        }

        protected override void DisposeUnmanagedResources()
        {
        }
    }
}
