/*
 * Controls a native stream: starting and stopping it, asking whether it is streaming and whether
 * it is thermal, getting its source, and reading or setting its frame rate and limits. Start
 * registers two static callbacks with the native stream, which turn each received image or error
 * into the static ImageReceived or ImageError event. Because the callbacks and events are static,
 * all StreamACS instances share them.
 */
namespace FenleRel.Internal.ACSWrappers.Live;

using System;
using Exceptions;
using FenleRel.Internal;
using FenleRel.Internal.DllImport.Live;

internal class StreamACS
{
    internal readonly IntPtr nativeStream;

    public StreamACS(IntPtr stream)
    {
        nativeStream = stream;
    }

    public void Start()
    {
        // The same delegate objects are passed on every Start, with PropertyACS.EmptyContext as
        // the context.
        StreamImport.ACS_Stream_start(nativeStream, OnReceived, OnError, PropertyACS.EmptyContext);
        ErrorException.CheckExceptionStatus();
    }

    public void Stop()
    {
        StreamImport.ACS_Stream_stop(nativeStream);
        ErrorException.CheckExceptionStatus();
    }

    public bool IsStreaming()
    {
        var streaming = StreamImport.ACS_Stream_isStreaming(nativeStream);
        ErrorException.CheckExceptionStatus();
        return streaming;
    }

    public bool IsThermal()
    {
        var thermal = StreamImport.ACS_Stream_isThermal(nativeStream);
        ErrorException.CheckExceptionStatus();
        return thermal;
    }

    public StreamSourceACS GetSource()
    {
        var source = new StreamSourceACS(StreamImport.ACS_Stream_getSource(nativeStream));
        ErrorException.CheckExceptionStatus();
        return source;
    }

    public double GetFrameRate()
    {
        var rate = StreamImport.ACS_Stream_getFrameRate(nativeStream);
        ErrorException.CheckExceptionStatus();
        return rate;
    }

    public void SetFrameRate(double framerate)
    {
        StreamImport.ACS_Stream_setFrameRate(nativeStream, framerate);
        ErrorException.CheckExceptionStatus();
    }

    public double GetMinFrameRate()
    {
        var rate = StreamImport.ACS_Stream_getMinFrameRate(nativeStream);
        ErrorException.CheckExceptionStatus();
        return rate;
    }

    public double GetMaxFrameRate()
    {
        var rate = StreamImport.ACS_Stream_getMaxFrameRate(nativeStream);
        ErrorException.CheckExceptionStatus();
        return rate;
    }

    /// <summary>
    /// Static, with a null sender, so a subscriber cannot tell from the event which StreamACS
    /// produced the frame.
    /// </summary>
    public static event EventHandler<ImageReceivedEventArgs> ImageReceived;

    // Native code calls these for every frame after Start has returned, so they are built once and
    // stay referenced here.
    private static readonly PropertyACS.ACS_OnImageReceived OnReceived = GetOnReceived();
    private static readonly PropertyACS.ACS_OnError OnError = GetOnError();

    private static PropertyACS.ACS_OnImageReceived GetOnReceived()
    {
        // The native image argument is discarded and the event args are created empty, so handlers
        // get a notification without frame data.
        return _ =>
        {
            ImageReceived?.Invoke(null, new ImageReceivedEventArgs());
        };
    }

    public static event EventHandler<ImageErrorEventArgs> ImageError;

    private static PropertyACS.ACS_OnError GetOnError()
    {
        // The native error pointer is wrapped in ErrorACS and then in Error; the second native
        // argument is ignored.
        return (err, _) =>
        {
            ImageError?.Invoke(null, new ImageErrorEventArgs { error = new Error(new ErrorACS(err)) });
        };
    }
}
