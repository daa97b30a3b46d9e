/*
 * Exposes the remote measurement functions of one remote-control connection by forwarding every
 * call to the RemoteMeasurementACS taken from a RemoteControlACS. Each operation comes in two
 * forms: a blocking method that calls the wrapper directly, and a Task-returning overload that
 * hands the same wrapper method and its arguments to TaskWrapper.CreateTask. Spot removal
 * identifies a spot by an id packed into a RemoteMeasurementSpot. Shape getters and setters take
 * an int shapeHandle. Marker position queries take an ACS_RemoteMeasurementMarker. Only the
 * removal methods are public; the shape and marker accessors are internal.
 */
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Live;
using FenleRel.Internal.DllImport.Live;
using FenleRel.Internal.Utils;

namespace FenleRel.Live;

using RemoteMeasurementSpot = RemoteMeasurementsImport.RemoteMeasurementSpot;
using ACS_RemoteMeasurementMarker = RemoteMeasurementsImport.ACS_RemoteMeasurementMarker;

public class RemoteMeasurements
{
    /// <summary>
    /// Fetched once at construction and shared by every call. Because it is readonly, an instance
    /// stays bound to the measurement object of that one RemoteControlACS.
    /// </summary>
    private readonly RemoteMeasurementACS remoteMeasurementACS;

    /// <summary>
    /// Internal, so only library code holding a RemoteControlACS can create instances.
    /// </summary>
    internal RemoteMeasurements(RemoteControlACS remote)
    {
        this.remoteMeasurementACS = remote.RemoteMeasurement;
    }

    /// <summary>
    /// Builds a spot struct with only id set and leaves its other fields at their defaults. The
    /// returned Task carries no result, so the ACS_Error that RemoveSpot exposes is not surfaced
    /// here.
    /// </summary>
    public Task RemoveSpotAsync(int id)
    {
        return TaskWrapper.CreateTask<RemoteMeasurementSpot>(remoteMeasurementACS.RemoveSpot, new RemoteMeasurementSpot { id = id });
    }

    /// <summary>
    /// Returns the raw ACS_Error from the wrapper. RemoveAll wraps its result in Error instead.
    /// </summary>
    public ACS_Error RemoveSpot(int id)
    {
        return remoteMeasurementACS.RemoveSpot(new RemoteMeasurementSpot { id = id });
    }

    public Task RemoveAllAsync()
    {
        return TaskWrapper.CreateTask(remoteMeasurementACS.RemoveAll);
    }

    /// <summary>
    /// The wrapper's return value is wrapped in the public Error type before it reaches the caller.
    /// </summary>
    public Error RemoveAll()
    {
        return new Error(remoteMeasurementACS.RemoveAll());
    }

    internal Point GetSpotPosition(int shapeHandle)
    {
        return remoteMeasurementACS.GetSpotPosition(shapeHandle);
    }

    internal Task<Point> GetSpotPosition(
        int shapeHandle,
        Action<Point> onReceived,
        Action<Exception> onError)
    {
        // The first type argument is the result type and the second is the handle type. The
        // getters below use the same pattern.
        return TaskWrapper.CreateTask<Point, int>(remoteMeasurementACS.GetSpotPosition, shapeHandle);
    }

    internal void SetSpotPosition(int shapeHandle, Point newValue)
    {
        remoteMeasurementACS.SetSpotPosition(shapeHandle, newValue);
    }

    internal Task SetSpotPosition(
        int shapeHandle,
        Point newValue,
        Action onCompletion,
        Action<Exception> onError)
    {
        return TaskWrapper.CreateTask<Point, int>(remoteMeasurementACS.SetSpotPosition, shapeHandle, newValue);
    }

    internal TemperatureRange GetSpotValue(int shapeHandle)
    {
        return remoteMeasurementACS.GetSpotValue(shapeHandle);
    }

    internal Task<TemperatureRange> GetSpotValue(
        int shapeHandle,
        Action<TemperatureRange> onReceived,
        Action<Exception> onError)
    {
        return TaskWrapper.CreateTask<TemperatureRange, int>(remoteMeasurementACS.GetSpotValue, shapeHandle);
    }

    internal Rectangle GetRectangleShape(int shapeHandle)
    {
        return remoteMeasurementACS.GetRectangleShape(shapeHandle);
    }

    internal Task<Rectangle> GetRectangleShape(
        int shapeHandle,
        Action<Rectangle> onReceived,
        Action<Exception> onError)
    {
        return TaskWrapper.CreateTask<Rectangle, int>(remoteMeasurementACS.GetRectangleShape, shapeHandle);
    }

    internal void SetRectangleShape(int shapeHandle, Rectangle newValue)
    {
        remoteMeasurementACS.SetRectangleShape(shapeHandle, newValue);
    }

    internal Task SetRectangleShape(
        int shapeHandle,
        Rectangle newValue,
        Action onCompletion,
        Action<Exception> onError)
    {
        return TaskWrapper.CreateTask<Rectangle, int>(remoteMeasurementACS.SetRectangleShape, shapeHandle, newValue);
    }

    internal Circle GetCircleShape(int shapeHandle)
    {
        return remoteMeasurementACS.GetCircleShape(shapeHandle);
    }

    internal Task<Circle> GetCircleShape(
        int shapeHandle,
        Action<Circle> onReceived,
        Action<Exception> onError)
    {
        return TaskWrapper.CreateTask<Circle, int>(remoteMeasurementACS.GetCircleShape, shapeHandle);
    }

    internal void SetCircleShape(int shapeHandle, Circle newValue)
    {
        remoteMeasurementACS.SetCircleShape(shapeHandle, newValue);
    }

    internal Task SetCircleShape(
        int shapeHandle,
        Circle newValue,
        Action onCompletion,
        Action<Exception> onError)
    {
        return TaskWrapper.CreateTask<Circle, int>(remoteMeasurementACS.SetCircleShape, shapeHandle, newValue);
    }

    internal Line GetLineShape(int shapeHandle)
    {
        return remoteMeasurementACS.GetLineShape(shapeHandle);
    }

    internal Task<Line> GetLineShape(
        int shapeHandle,
        Action<Line> onReceived,
        Action<Exception> onError)
    {
        return TaskWrapper.CreateTask<Line, int>(remoteMeasurementACS.GetLineShape, shapeHandle);
    }

    internal void SetLineShape(int shapeHandle, Line newValue)
    {
        remoteMeasurementACS.SetLineShape(shapeHandle, newValue);
    }

    internal Task SetLineShape(
        int shapeHandle,
        Line newValue,
        Action onCompletion,
        Action<Exception> onError)
    {
        return TaskWrapper.CreateTask<Line, int>(remoteMeasurementACS.SetLineShape, shapeHandle, newValue);
    }

    /// <summary>
    /// markerType is passed through unchanged alongside the marker, and its meaning is decided by
    /// the wrapper.
    /// </summary>
    internal Point GetPosition(ACS_RemoteMeasurementMarker marker, int markerType)
    {
        return remoteMeasurementACS.GetPosition(marker, markerType);
    }

    internal Task<Point> GetPosition(
        ACS_RemoteMeasurementMarker marker,
        int markerType,
        Action<Point> onReceived,
        Action<Exception> onError)
    {
        // The three type arguments are the Point result, then the marker and markerType argument
        // types in call order.
        return TaskWrapper.CreateTask<Point, ACS_RemoteMeasurementMarker, int>(remoteMeasurementACS.GetPosition, marker, markerType);
    }

    /// <summary>
    /// Hot and cold spot lookups take only the marker, with no markerType.
    /// </summary>
    internal Point GetHotSpotPosition(ACS_RemoteMeasurementMarker marker)
    {
        return remoteMeasurementACS.GetHotSpotPosition(marker);
    }

    internal Task<Point> GetHotSpotPosition(
        ACS_RemoteMeasurementMarker marker,
        Action<Point> onReceived,
        Action<Exception> onError)
    {
        return TaskWrapper.CreateTask<Point, ACS_RemoteMeasurementMarker>(remoteMeasurementACS.GetHotSpotPosition, marker);
    }

    internal Point GetColdSpotPosition(ACS_RemoteMeasurementMarker marker)
    {
        return remoteMeasurementACS.GetColdSpotPosition(marker);
    }

    internal Task<Point> GetColdSpotPosition(
        ACS_RemoteMeasurementMarker marker,
        Action<Point> onReceived,
        Action<Exception> onError)
    {
        return TaskWrapper.CreateTask<Point, ACS_RemoteMeasurementMarker>(remoteMeasurementACS.GetColdSpotPosition, marker);
    }
}
