/*
 * Wraps one native remote-measurement handle for managed code. It adds and removes spot,
 * rectangle, circle and line measurements, and it reads or writes their properties through the
 * imported native functions. Most operations come in two forms: a blocking form that returns the
 * native result, and a callback form that hands wrapped delegates to native code and returns at
 * once. Property access takes two steps: a private helper asks native code for a property handle
 * tied to a shape or marker, and the public method passes that handle to PropertyACS for the typed
 * get or set. Each native call is followed by ErrorException.CheckExceptionStatus before the
 * method returns.
 */
using FenleRel.Exceptions;
using FenleRel.Internal.Utils;
using FenleRel.Internal.DllImport.Live;
using static FenleRel.Internal.DllImport.Live.RemoteMeasurementsImport;

namespace FenleRel.Internal.ACSWrappers.Live;

/// <summary>
/// The handle given to the primary constructor is the only state. One instance therefore serves
/// exactly one native remote-measurement object, and every wrapper below targets it.
/// </summary>
internal class RemoteMeasurementACS(nint remote)
{
	/// <summary>
	/// Set once from the constructor argument and never reassigned. Every native call in this class
	/// passes it as the remote argument.
	/// </summary>
	private readonly nint nativeRemote = remote;

	#region Wrap onReceived

	/// <summary>
	/// Adapts a one-argument managed callback to the two-argument native delegate shape. The second
	/// argument supplied by native code is discarded, so the caller only ever sees the received
	/// spot.
	/// </summary>
	private ACS_OnReceivedRemoteMeasurementSpot wrapOnReceived(Action<RemoteMeasurementSpot> onReceived) => (spot, _) => onReceived(spot);

	/// <summary>
	/// Same adaptation for rectangles; overload resolution on the Action type picks the matching
	/// native delegate type.
	/// </summary>
	private ACS_OnReceivedRemoteMeasurementRectangle wrapOnReceived(Action<RemoteMeasurementRectangle> onReceived) => (rectangle, _) => onReceived(rectangle);

	/// <summary>
	/// Same adaptation for circles.
	/// </summary>
	private ACS_OnReceivedRemoteMeasurementCircle wrapOnReceived(Action<RemoteMeasurementCircle> onReceived) => (circle, _) => onReceived(circle);

	/// <summary>
	/// Same adaptation for lines.
	/// </summary>
	private ACS_OnReceivedRemoteMeasurementLine wrapOnReceived(Action<RemoteMeasurementLine> onReceived) => (line, _) => onReceived(line);

	#endregion

	#region Methods

	/// <summary>
	/// Callback form: the method returns once native code has taken the request, and onReceived or
	/// onError runs later with the new spot or the failure. The status check below covers only the
	/// starting of the request, not its later outcome.
	/// </summary>
	internal void AddSpot(Point point, Action<RemoteMeasurementSpot> onReceived, Action<Exception> onError)
	{
		// The wrapped delegates are created inline and handed straight to native code; the pending
		// call keeps them alive until native code calls back, after this method has returned.
		var call = new PendingCall();
		// Each user callback goes through call.Answer first, then the matching wrap, then
		// call.Keep, and that nested result is what native code receives. PropertyACS.NoContext is
		// passed as the final argument.
		ACS_Remote_Measurements_addSpot_execute(nativeRemote, point, call.Keep(wrapOnReceived(call.Answer(onReceived))), call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), PropertyACS.NoContext);
		ErrorException.CheckExceptionStatus();
	}

	/// <summary>
	/// Blocking form: waits for the native call and returns the spot it yields. That spot's id
	/// field is the value the shapeHandle parameters of the spot property methods expect.
	/// </summary>
	internal RemoteMeasurementSpot AddSpot(Point point)
	{
		// The result is held in a local so that the status check runs after the native call but
		// before the value leaves the method.
		var result = ACS_Remote_Measurements_addSpot_executeSync(nativeRemote, point);
		ErrorException.CheckExceptionStatus();
		return result;
	}

	/// <summary>
	/// Callback form for rectangles, built exactly like the spot version: Answer, wrap, Keep for
	/// each callback.
	/// </summary>
	internal void AddRectangle(Rectangle rectangle, Action<RemoteMeasurementRectangle> onReceived, Action<Exception> onError)
	{
		var call = new PendingCall();
		ACS_Remote_Measurements_addRectangle_execute(nativeRemote, rectangle, call.Keep(wrapOnReceived(call.Answer(onReceived))), call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), PropertyACS.NoContext);
		ErrorException.CheckExceptionStatus();
	}

	/// <summary>
	/// Blocking form; the returned rectangle's id is what the rectangle shape methods take as
	/// shapeHandle.
	/// </summary>
	internal RemoteMeasurementRectangle AddRectangle(Rectangle rectangle)
	{
		var result = ACS_Remote_Measurements_addRectangle_executeSync(nativeRemote, rectangle);
		ErrorException.CheckExceptionStatus();
		return result;
	}

	/// <summary>
	/// Callback form for circles, following the same wrapping order.
	/// </summary>
	internal void AddCircle(Circle circle, Action<RemoteMeasurementCircle> onReceived, Action<Exception> onError)
	{
		var call = new PendingCall();
		ACS_Remote_Measurements_addCircle_execute(nativeRemote, circle, call.Keep(wrapOnReceived(call.Answer(onReceived))), call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), PropertyACS.NoContext);
		ErrorException.CheckExceptionStatus();
	}

	/// <summary>
	/// Blocking form; the returned circle's id feeds GetCircleShape and SetCircleShape.
	/// </summary>
	internal RemoteMeasurementCircle AddCircle(Circle circle)
	{
		var result = ACS_Remote_Measurements_addCircle_executeSync(nativeRemote, circle);
		ErrorException.CheckExceptionStatus();
		return result;
	}

	/// <summary>
	/// Callback form for lines, following the same wrapping order.
	/// </summary>
	internal void AddLine(Line line, Action<RemoteMeasurementLine> onReceived, Action<Exception> onError)
	{
		var call = new PendingCall();
		ACS_Remote_Measurements_addLine_execute(nativeRemote, line, call.Keep(wrapOnReceived(call.Answer(onReceived))), call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), PropertyACS.NoContext);
		ErrorException.CheckExceptionStatus();
	}

	/// <summary>
	/// Blocking form; the returned line's id feeds GetLineShape and SetLineShape.
	/// </summary>
	internal RemoteMeasurementLine AddLine(Line line)
	{
		var result = ACS_Remote_Measurements_addLine_executeSync(nativeRemote, line);
		ErrorException.CheckExceptionStatus();
		return result;
	}

	/// <summary>
	/// Removal reports no value, so onCompletion is adapted with PropertyACS.wrapOnCompletion
	/// instead of a typed receive wrapper.
	/// </summary>
	internal void RemoveSpot(RemoteMeasurementSpot spot, Action onCompletion, Action<Exception> onError)
	{
		var call = new PendingCall();
		// ref refers to the parameter, so native code reads the spot in place, but a reassignment
		// there never reaches the caller's own variable.
		ACS_Remote_Measurements_removeSpot_execute(nativeRemote, ref spot, call.Keep(PropertyACS.wrapOnCompletion(call.Answer(onCompletion))), call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), PropertyACS.NoContext);
		ErrorException.CheckExceptionStatus();
	}

	/// <summary>
	/// Returns the native ACS_Error as it comes back, with no conversion.
	/// </summary>
	internal ACS_Error RemoveSpot(RemoteMeasurementSpot spot)
	{
		var result = ACS_Remote_Measurements_removeSpot_executeSync(nativeRemote, ref spot);
		ErrorException.CheckExceptionStatus();
		return result;
	}

	/// <summary>
	/// Removes by marker rather than by a typed shape. Unlike RemoveSpot, the marker is passed by
	/// value.
	/// </summary>
	internal void RemoveMarker(ACS_RemoteMeasurementMarker marker, Action onCompletion, Action<Exception> onError)
	{
		var call = new PendingCall();
		ACS_Remote_Measurements_removeMarker_execute(nativeRemote, marker, call.Keep(PropertyACS.wrapOnCompletion(call.Answer(onCompletion))), call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), PropertyACS.NoContext);
		ErrorException.CheckExceptionStatus();
	}

	/// <summary>
	/// Blocking marker removal; like RemoveSpot, it returns the raw ACS_Error.
	/// </summary>
	internal ACS_Error RemoveMarker(ACS_RemoteMeasurementMarker marker)
	{
		var result = ACS_Remote_Measurements_removeMarker_executeSync(nativeRemote, marker);
		ErrorException.CheckExceptionStatus();
		return result;
	}

	/// <summary>
	/// Clears every measurement on this remote; no shape or marker argument is involved.
	/// </summary>
	internal void RemoveAll(Action onCompletion, Action<Exception> onError)
	{
		var call = new PendingCall();
		ACS_Remote_Measurements_removeAll_execute(nativeRemote, call.Keep(PropertyACS.wrapOnCompletion(call.Answer(onCompletion))), call.Keep(PropertyACS.wrapOnError(call.Answer(onError))), PropertyACS.NoContext);
		ErrorException.CheckExceptionStatus();
	}

	/// <summary>
	/// Unlike the other blocking removals, this one wraps the native error in ErrorACS. The wrapper
	/// is built before the status check runs.
	/// </summary>
	internal ErrorACS RemoveAll()
	{
		var result = new ErrorACS(ACS_Remote_Measurements_removeAll_executeSync(nativeRemote));
		ErrorException.CheckExceptionStatus();
		return result;
	}
	#endregion

	#region Properties

	/// <summary>
	/// Shape properties need no stored shape object: a fresh spot with only id set identifies it to
	/// native code. For example, GetSpotPosition(3) builds a spot with id 3, obtains its position
	/// property handle and reads a Point through PropertyACS.
	/// </summary>
	internal Point GetSpotPosition(int shapeHandle) => PropertyACS.GetPointSync(SpotPositionProperty(new RemoteMeasurementSpot { id = shapeHandle }));
	internal void GetSpotPosition(int shapeHandle, Action<Point> onReceived, Action<Exception> onError) => PropertyACS.GetPointAsync(SpotPositionProperty(new RemoteMeasurementSpot { id = shapeHandle }), onReceived, onError);
	internal void SetSpotPosition(int shapeHandle, Point newValue) => PropertyACS.SetPointSync(SpotPositionProperty(new RemoteMeasurementSpot { id = shapeHandle }), newValue);
	internal void SetSpotPosition(int shapeHandle, Point newValue, Action onCompletion, Action<Exception> onError) => PropertyACS.SetPointAsync(SpotPositionProperty(new RemoteMeasurementSpot { id = shapeHandle }), newValue, onCompletion, onError);

	/// <summary>
	/// Read-only here, since no setter exists. The value comes back as a TemperatureRange rather
	/// than a single reading.
	/// </summary>
	internal TemperatureRange GetSpotValue(int shapeHandle) => PropertyACS.GetTemperatureRangeSync(SpotValueProperty(new RemoteMeasurementSpot { id = shapeHandle }));
	internal void GetSpotValue(int shapeHandle, Action<TemperatureRange> onReceived, Action<Exception> onError) => PropertyACS.GetTemperatureRangeAsync(SpotValueProperty(new RemoteMeasurementSpot { id = shapeHandle }), onReceived, onError);

	/// <summary>
	/// Rectangle get/set pairs follow the same pattern: a rectangle holding only the id, then a
	/// typed PropertyACS call.
	/// </summary>
	internal Rectangle GetRectangleShape(int shapeHandle) => PropertyACS.GetRectangleSync(RectangleShapeProperty(new RemoteMeasurementRectangle { id = shapeHandle }));
	internal void GetRectangleShape(int shapeHandle, Action<Rectangle> onReceived, Action<Exception> onError) => PropertyACS.GetRectangleAsync(RectangleShapeProperty(new RemoteMeasurementRectangle { id = shapeHandle }), onReceived, onError);
	internal void SetRectangleShape(int shapeHandle, Rectangle newValue) => PropertyACS.SetRectangleSync(RectangleShapeProperty(new RemoteMeasurementRectangle { id = shapeHandle }), newValue);
	internal void SetRectangleShape(int shapeHandle, Rectangle newValue, Action onCompletion, Action<Exception> onError) => PropertyACS.SetRectangleAsync(RectangleShapeProperty(new RemoteMeasurementRectangle { id = shapeHandle }), newValue, onCompletion, onError);

	/// <summary>
	/// Circle get/set pairs use a circle holding only the id.
	/// </summary>
	internal Circle GetCircleShape(int shapeHandle) => PropertyACS.GetCircleSync(CircleShapeProperty(new RemoteMeasurementCircle { id = shapeHandle }));
	internal void GetCircleShape(int shapeHandle, Action<Circle> onReceived, Action<Exception> onError) => PropertyACS.GetCircleAsync(CircleShapeProperty(new RemoteMeasurementCircle { id = shapeHandle }), onReceived, onError);
	internal void SetCircleShape(int shapeHandle, Circle newValue) => PropertyACS.SetCircleSync(CircleShapeProperty(new RemoteMeasurementCircle { id = shapeHandle }), newValue);
	internal void SetCircleShape(int shapeHandle, Circle newValue, Action onCompletion, Action<Exception> onError) => PropertyACS.SetCircleAsync(CircleShapeProperty(new RemoteMeasurementCircle { id = shapeHandle }), newValue, onCompletion, onError);
	/// <summary>
	/// Line get/set pairs use a line holding only the id.
	/// </summary>
	internal Line GetLineShape(int shapeHandle) => PropertyACS.GetLineSync(LineShapeProperty(new RemoteMeasurementLine { id = shapeHandle }));
	internal void GetLineShape(int shapeHandle, Action<Line> onReceived, Action<Exception> onError) => PropertyACS.GetLineAsync(LineShapeProperty(new RemoteMeasurementLine { id = shapeHandle }), onReceived, onError);
	internal void SetLineShape(int shapeHandle, Line newValue) => PropertyACS.SetLineSync(LineShapeProperty(new RemoteMeasurementLine { id = shapeHandle }), newValue);
	internal void SetLineShape(int shapeHandle, Line newValue, Action onCompletion, Action<Exception> onError) => PropertyACS.SetLineAsync(LineShapeProperty(new RemoteMeasurementLine { id = shapeHandle }), newValue, onCompletion, onError);

	/// <summary>
	/// markerType goes to native code as a plain int with no range check in this class.
	/// </summary>
	internal Point GetPosition(ACS_RemoteMeasurementMarker marker, int markerType) => PropertyACS.GetPointSync(PositionProperty(marker, markerType));
	internal void GetPosition(ACS_RemoteMeasurementMarker marker, int markerType, Action<Point> onReceived, Action<Exception> onError) => PropertyACS.GetPointAsync(PositionProperty(marker, markerType), onReceived, onError);

	/// <summary>
	/// Both hot-spot and cold-spot positions are read-only Points looked up per marker.
	/// </summary>
	internal Point GetHotSpotPosition(ACS_RemoteMeasurementMarker marker) => PropertyACS.GetPointSync(HotSpotPositionProperty(marker));
	internal void GetHotSpotPosition(ACS_RemoteMeasurementMarker marker, Action<Point> onReceived, Action<Exception> onError) => PropertyACS.GetPointAsync(HotSpotPositionProperty(marker), onReceived, onError);

	internal Point GetColdSpotPosition(ACS_RemoteMeasurementMarker marker) => PropertyACS.GetPointSync(ColdSpotPositionProperty(marker));
	internal void GetColdSpotPosition(ACS_RemoteMeasurementMarker marker, Action<Point> onReceived, Action<Exception> onError) => PropertyACS.GetPointAsync(ColdSpotPositionProperty(marker), onReceived, onError);

	/// <summary>
	/// The enum is cast to int for the native call, so its numeric values must match what native
	/// code expects for the value type.
	/// </summary>
	internal ThermalValue Value(ACS_RemoteMeasurementMarker marker, RemoteMeasurementValueType valueType) => PropertyACS.GetThermalValueSync(ValueProperty(marker, (int)valueType));
	internal void Value(ACS_RemoteMeasurementMarker marker, RemoteMeasurementValueType valueType, Action<ThermalValue> onReceived, Action<Exception> onError) => PropertyACS.GetThermalValueAsync(ValueProperty(marker, (int)valueType), onReceived, onError);

	/// <summary>
	/// The callback variants of this getter and the next two carry an Async suffix instead of
	/// sharing the overload name.
	/// </summary>
	internal ThermalValue GetHotSpotValue(ACS_RemoteMeasurementMarker marker) => PropertyACS.GetThermalValueSync(HotSpotValueProperty(marker));
	internal void GetHotSpotValueAsync(ACS_RemoteMeasurementMarker marker, Action<ThermalValue> onReceived, Action<Exception> onError) => PropertyACS.GetThermalValueAsync(HotSpotValueProperty(marker), onReceived, onError);

	internal ThermalValue GetColdSpotValue(ACS_RemoteMeasurementMarker marker) => PropertyACS.GetThermalValueSync(ColdSpotValueProperty(marker));
	internal void GetColdSpotValueAsync(ACS_RemoteMeasurementMarker marker, Action<ThermalValue> onReceived, Action<Exception> onError) => PropertyACS.GetThermalValueAsync(ColdSpotValueProperty(marker), onReceived, onError);

	internal ThermalValue GetAverageValue(ACS_RemoteMeasurementMarker marker) => PropertyACS.GetThermalValueSync(AverageValueProperty(marker));
	internal void GetAverageValueAsync(ACS_RemoteMeasurementMarker marker, Action<ThermalValue> onReceived, Action<Exception> onError) => PropertyACS.GetThermalValueAsync(AverageValueProperty(marker), onReceived, onError);

	/// <summary>
	/// The active flag is per marker and can be both read and written.
	/// </summary>
	internal bool GetMarkersActive(ACS_RemoteMeasurementMarker marker) => PropertyACS.GetBoolSync(MarkersActiveProperty(marker));
	internal void GetMarkersActive(ACS_RemoteMeasurementMarker marker, Action<bool> onReceived, Action<Exception> onError) => PropertyACS.GetBoolAsync(MarkersActiveProperty(marker), onReceived, onError);
	/// <summary>
	/// The setter takes newValue before marker, the reverse of the order the shape setters use.
	/// </summary>
	internal void SetMarkersActive(bool newValue, ACS_RemoteMeasurementMarker marker) => PropertyACS.SetBoolSync(MarkersActiveProperty(marker), newValue);
	internal void SetMarkersActive(bool newValue, ACS_RemoteMeasurementMarker marker, Action onCompletion, Action<Exception> onError) => PropertyACS.SetBoolAsync(MarkersActiveProperty(marker), newValue, onCompletion, onError);

	/// <summary>
	/// Overlay hiding applies to the whole remote, with no shape or marker argument.
	/// </summary>
	internal bool GetHideOverlay() => PropertyACS.GetBoolSync(HideOverlayProperty());
	internal void GetHideOverlay(Action<bool> onReceived, Action<Exception> onError) => PropertyACS.GetBoolAsync(HideOverlayProperty(), onReceived, onError);
	internal void SetHideOverlay(bool newValue) => PropertyACS.SetBoolSync(HideOverlayProperty(), newValue);
	internal void SetHideOverlay(bool newValue, Action onCompletion, Action<Exception> onError) => PropertyACS.SetBoolAsync(HideOverlayProperty(), newValue, onCompletion, onError);

	/// <summary>
	/// Each private helper returns a native property handle, not a value; PropertyACS turns that
	/// handle into the typed read or write. A new handle is requested on every public call and none
	/// is cached.
	/// </summary>
	private nint ValueProperty(ACS_RemoteMeasurementMarker marker, int valueType)
	{
		var result = ACS_Remote_Measurements_value(nativeRemote, marker, valueType);
		ErrorException.CheckExceptionStatus();
		return result;
	}

	/// <summary>
	/// Hot-spot, cold-spot and average value helpers differ only in which native import they call
	/// for the marker.
	/// </summary>
	private nint HotSpotValueProperty(ACS_RemoteMeasurementMarker marker)
	{
		var result = ACS_Remote_Measurements_hotSpotValue(nativeRemote, marker);
		ErrorException.CheckExceptionStatus();
		return result;
	}

	private nint ColdSpotValueProperty(ACS_RemoteMeasurementMarker marker)
	{
		var result = ACS_Remote_Measurements_coldSpotValue(nativeRemote, marker);
		ErrorException.CheckExceptionStatus();
		return result;
	}

	private nint AverageValueProperty(ACS_RemoteMeasurementMarker marker)
	{
		var result = ACS_Remote_Measurements_averageValue(nativeRemote, marker);
		ErrorException.CheckExceptionStatus();
		return result;
	}

	/// <summary>
	/// The shape-property imports take the shape before the remote handle, unlike the marker and
	/// value imports. Keep that argument order when adding one.
	/// </summary>
	private nint SpotPositionProperty(RemoteMeasurementSpot spot)
	{
		var result = ACS_Remote_Measurements_spotPosition(spot, nativeRemote);
		ErrorException.CheckExceptionStatus();
		return result;
	}

	/// <summary>
	/// Spot value is the exception among spot helpers: its import takes the remote handle first.
	/// </summary>
	private nint SpotValueProperty(RemoteMeasurementSpot spot)
	{
		var result = ACS_Remote_Measurements_spotValue(nativeRemote, spot);
		ErrorException.CheckExceptionStatus();
		return result;
	}

	private nint RectangleShapeProperty(RemoteMeasurementRectangle rectangle)
	{
		var result = ACS_Remote_Measurements_rectangleShape(rectangle, nativeRemote);
		ErrorException.CheckExceptionStatus();
		return result;
	}

	private nint CircleShapeProperty(RemoteMeasurementCircle circle)
	{
		var result = ACS_Remote_Measurements_circleShape(circle, nativeRemote);
		ErrorException.CheckExceptionStatus();
		return result;
	}

	private nint LineShapeProperty(RemoteMeasurementLine line)
	{
		var result = ACS_Remote_Measurements_lineShape(line, nativeRemote);
		ErrorException.CheckExceptionStatus();
		return result;
	}

	/// <summary>
	/// markerType is forwarded without change, so callers choose which marker position native code
	/// reports.
	/// </summary>
	private nint PositionProperty(ACS_RemoteMeasurementMarker marker, int markerType)
	{
		var result = ACS_Remote_Measurements_position(nativeRemote, marker, markerType);
		ErrorException.CheckExceptionStatus();
		return result;
	}

	/// <summary>
	/// Hot-spot and cold-spot position helpers take only the marker, with no type selector.
	/// </summary>
	private nint HotSpotPositionProperty(ACS_RemoteMeasurementMarker marker)
	{
		var result = ACS_Remote_Measurements_hotSpotPosition(nativeRemote, marker);
		ErrorException.CheckExceptionStatus();
		return result;
	}

	private nint ColdSpotPositionProperty(ACS_RemoteMeasurementMarker marker)
	{
		var result = ACS_Remote_Measurements_coldSpotPosition(nativeRemote, marker);
		ErrorException.CheckExceptionStatus();
		return result;
	}

	/// <summary>
	/// Serves both the getter and setter of the active flag; the same kind of handle is used for
	/// reading and writing.
	/// </summary>
	private nint MarkersActiveProperty(ACS_RemoteMeasurementMarker marker)
	{
		var result = ACS_Remote_Measurements_markersActive(nativeRemote, marker);
		ErrorException.CheckExceptionStatus();
		return result;
	}

	private nint SpotsProperty()
	{
		var result = ACS_Remote_Measurements_spots(nativeRemote);
		ErrorException.CheckExceptionStatus();
		return result;
	}

	private nint RectanglesProperty()
	{
		var result = ACS_Remote_Measurements_rectangles(nativeRemote);
		ErrorException.CheckExceptionStatus();
		return result;
	}

	private nint CirclesProperty()
	{
		var result = ACS_Remote_Measurements_circles(nativeRemote);
		ErrorException.CheckExceptionStatus();
		return result;
	}

	private nint LinesProperty()
	{
		var result = ACS_Remote_Measurements_lines(nativeRemote);
		ErrorException.CheckExceptionStatus();
		return result;
	}

	/// <summary>
	/// Calls the overlay import rather than a measurements one, which is why it needs only the
	/// remote handle.
	/// </summary>
	private nint HideOverlayProperty()
	{
		var result = ACS_Remote_Overlay_hide(nativeRemote);
		ErrorException.CheckExceptionStatus();
		return result;
	}

	#endregion
}
