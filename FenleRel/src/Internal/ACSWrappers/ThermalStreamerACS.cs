/*
 * Creates a thermal streamer over a native stream. The streamer can be used as a generic streamer,
 * as a colorizer, or by passing each thermal image it yields to a managed callback. It is built
 * either with the public constructor from a StreamACS or with one of two factories from a
 * StreamSourceACS, one of which allocates with the CPU variant. The private constructor only
 * adopts a handle, so the factories do the status check themselves.
 */
using System;
using FenleRel.Exceptions;
using FenleRel.Image;
using FenleRel.Internal.ACSWrappers.Image;
using FenleRel.Internal.ACSWrappers.Live;
using FenleRel.Internal.DllImport.Live;
using FenleRel.Internal.Utils;
using FenleRel.Interfaces.Image;

namespace FenleRel.Internal.ACSWrappers
{
    internal class ThermalStreamerACS : DisposableObject
    {
        private readonly nint nativeReference;

        public ThermalStreamerACS(StreamACS streamACS)
        {
            nativeReference = StreamerImport.ACS_ThermalStreamer_alloc(streamACS.nativeStream);
            ErrorException.CheckExceptionStatus();
        }

        private ThermalStreamerACS(nint reference)
        {
            nativeReference = reference;
        }

        internal static ThermalStreamerACS FromStreamSource(StreamSourceACS streamSource)
        {
            var refnce = new ThermalStreamerACS(StreamerImport.ACS_ThermalStreamer_alloc(streamSource.NativeStream));
            ErrorException.CheckExceptionStatus();
            return refnce;
        }

        /// <summary>
        /// Same as FromStreamSource, but allocates through the CPU-specific native function.
        /// </summary>
        internal static ThermalStreamerACS FromStreamSourceCPU(StreamSourceACS streamSource)
        {
            var refnce = new ThermalStreamerACS(StreamerImport.ACS_ThermalStreamer_alloc_cpu(streamSource.NativeStream));
            ErrorException.CheckExceptionStatus();
            return refnce;
        }

        internal StreamerACS AsStreamer()
        {
            // Wraps a handle that native code derives from this streamer.
            var streamer = new StreamerACS(StreamerImport.ACS_ThermalStreamer_asStreamer(nativeReference));
            ErrorException.CheckExceptionStatus();
            return streamer;
        }

        internal ColorizerACS AsColorizer()
        {
            var colorizer = new ColorizerACS(StreamerImport.ACS_ThermalStreamer_asColorizer(nativeReference));
            ErrorException.CheckExceptionStatus();
            return colorizer;
        }

        internal void WithThermalImage(Action<IThermalImage> func)
        {
            // The streamer's own handle is passed as the context argument, which the wrapped
            // callback ignores.
            StreamerImport.ACS_ThermalStreamer_withThermalImage(nativeReference, WrapImageFunc(func), nativeReference);
            ErrorException.CheckExceptionStatus();
        }

        /// <summary>
        /// Adapts the managed action to the native delegate: each image pointer is wrapped in
        /// ThermalImageACS and then ThermalImage before func runs.
        /// </summary>
        private static StreamerImport.ACS_ThermalImageFunc WrapImageFunc(Action<IThermalImage> func)
        {
            return (image, _) =>
            {
                func.Invoke(new ThermalImage(new ThermalImageACS(image)));
            };
        }

        protected override void DisposeUnmanagedResources()
        {
            
        }
    }
}
