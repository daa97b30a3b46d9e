/*
 * Declares the native entry points in atlas_c_sdk.dll that manage measurements on an image: spots,
 * rectangles, circles, lines, deltas and references. Each kind has add, find and remove calls, and
 * most also have a move or set call; every one of them takes the measurements handle as its first
 * argument. Every declaration uses the C calling convention and passes native handles as nint, so
 * the class keeps no state and callers own each pointer it returns. Each getter returns a list
 * handle for one kind of measurement, which is read through the matching _size and _item functions
 * and released with the matching _free function.
 */
using System.Runtime.InteropServices;
using FenleRel.Internal.ACSWrappers;

namespace FenleRel.Internal.DllImport.Image;

/// <summary>
/// Holds only static extern signatures, so it is never instantiated. Because the class is internal,
/// only code in this assembly calls these functions directly.
/// </summary>
internal class MeasurementsImport
{
    #region Spots
    /// <summary>
    /// Creates a spot at x, y and returns it as a raw nint. The marshaller neither tracks nor frees
    /// that pointer, so what happens to it is up to the caller.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Measurements_addSpot(
        nint measurements,
        int x,
        int y
    );

    /// <summary>
    /// After creation, spots are addressed by int id rather than by the handle addSpot returned, so
    /// a caller needs the id before it can move, find or remove a spot.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Measurements_moveSpot(
        nint measurements,
        int id,
        int newX,
        int newY
    );

    /// <summary>
    /// Turns an id back into a native handle for that spot.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Measurements_findSpot(
        nint measurements,
        int id
    );

    /// <summary>
    /// The bool return uses the default P/Invoke bool marshaling, a four-byte value in which any
    /// nonzero result reads as true.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern bool ACS_Measurements_removeSpot(
        nint measurements,
        int id
    );
    #endregion

    #region Rectangles
    /// <summary>
    /// The markerMin and markerMax flags are set only here, because moveRectangle takes no marker
    /// arguments.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Measurements_addRectangle(
        nint measurements,
        int x,
        int y,
        int width,
        int height,
        bool markerMin,
        bool markerMax
    );

    /// <summary>
    /// Width and height are passed on every move, so a move can also resize. To keep the size
    /// unchanged, pass the current width and height again.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Measurements_moveRectangle(
        nint measurements,
        int id,
        int newX,
        int newY,
        int width,
        int height
    );

    /// <summary>
    /// Looks up a rectangle by id and returns its handle, the same pattern findSpot uses.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Measurements_findRectangle(
        nint measurements,
        int id
    );

    /// <summary>
    /// Returns the same default-marshaled four-byte bool as the other remove calls.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern bool ACS_Measurements_removeRectangle(
        nint measurements,
        int id
    );
    #endregion

    #region Circles
    /// <summary>
    /// The circle is given by its centre x, y and a radius. As with rectangles, the marker flags
    /// are set only at creation.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Measurements_addCircle(
        nint measurements,
        int x,
        int y,
        int radius,
        bool markerMin,
        bool markerMax
    );

    /// <summary>
    /// A move also carries the radius, so a circle can be moved and resized in one call.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Measurements_moveCircle(
        nint measurements,
        int id,
        int newX,
        int newY,
        int radius
    );

    /// <summary>
    /// Looks up a circle by id and returns its handle.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Measurements_findCircle(
        nint measurements,
        int id
    );

    /// <summary>
    /// Removes a circle by id and reports the result as a bool.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern bool ACS_Measurements_removeCircle(
        nint measurements,
        int id
    );
    #endregion

    #region Lines
    /// <summary>
    /// A horizontal line needs only its y coordinate, since the native side receives no x extent.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Measurements_addHorizontalLine(
        nint measurements,
        int y,
        bool markerMin,
        bool markerMax
    );

    /// <summary>
    /// A vertical line needs only its x coordinate, the mirror of addHorizontalLine.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Measurements_addVerticalLine(
        nint measurements,
        int x,
        bool markerMin,
        bool markerMax
    );

    /// <summary>
    /// Takes just the new y, passed as newStartY. This matches the single coordinate that
    /// addHorizontalLine accepts.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Measurements_moveHorizontalLine(
        nint measurements,
        int id,
        int newStartY
    );

    /// <summary>
    /// Takes just the new x, passed as newStartX, for a vertical line.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Measurements_moveVerticalLine(
        nint measurements,
        int id,
        int newStartX
    );

    /// <summary>
    /// A free line is given by two endpoints, x1, y1 and x2, y2, plus the same two marker flags.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Measurements_addLine(
        nint measurements,
        int x1,
        int y1,
        int x2,
        int y2,
        bool markerMin,
        bool markerMax
    );

    /// <summary>
    /// All four endpoint coordinates are required, so moving one end means passing the other end's
    /// current values unchanged.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Measurements_moveLine(
        nint measurements,
        int id,
        int newStartX,
        int newStartY,
        int newEndX,
        int newEndY
    );

    /// <summary>
    /// Looks up a line by id and returns its handle.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Measurements_findLine(nint measurements, int id);

    /// <summary>
    /// Removes a line by id and reports the result as a bool.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern bool ACS_Measurements_removeLine(nint measurements, int id);
    #endregion

    #region Delta
    /// <summary>
    /// A delta links two existing measurement handles. Each handle is paired with an int passed as
    /// its member value type.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Measurements_addDelta(
        nint measurements,
        nint member1,
        int member1ValueType,
        nint member2,
        int member2ValueType
    );

    /// <summary>
    /// Looks up a delta by id and returns its handle.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Measurements_findDelta(nint measurements, int id);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern bool ACS_Measurements_removeDelta(nint measurements, int id);
    #endregion

    #region Reference
    /// <summary>
    /// A reference is created from a ThermalValue, the only type this class uses from the
    /// ACSWrappers namespace.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Measurements_addReference(nint measurements, ThermalValue value);

    /// <summary>
    /// Replaces the value of the reference with this id and returns a nint like the other mutating
    /// calls.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Measurements_setReferenceValue(
        nint measurements,
        int id,
        ThermalValue value
    );

    /// <summary>
    /// Looks up a reference by id and returns its handle.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Measurements_findReference(nint measurements, int id);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern bool ACS_Measurements_removeReference(nint measurements, int id);
    #endregion

    #region Getters
    /// <summary>
    /// Returns a list handle rather than an array. Read it with ACS_ListMeasurementSpot_size and
    /// _item, then release it with ACS_ListMeasurementSpot_free.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Measurements_getAllSpots(nint measurements);

    /// <summary>
    /// Returns a list handle that pairs with the ListMeasurementRectangle functions.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Measurements_getAllRectangles(nint measurements);

    /// <summary>
    /// Returns a list handle that pairs with the ListMeasurementCircle functions.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Measurements_getAllCircles(nint measurements);

    /// <summary>
    /// Returns a list handle that pairs with the ListMeasurementLine functions.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Measurements_getAllLines(nint measurements);

    /// <summary>
    /// Returns a list handle that pairs with the ListMeasurementDelta functions.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Measurements_getAllDeltas(nint measurements);

    /// <summary>
    /// Returns a list handle that pairs with the ListMeasurementReference functions.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_Measurements_getAllReferences(nint measurements);
    #endregion

    #region Lists
    /// <summary>
    /// Releases a list obtained from getAllSpots. Once this is called, the handle should no longer
    /// be passed to _size or _item.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_ListMeasurementSpot_free(
        nint list
    );

    /// <summary>
    /// The count comes back as nuint, which is pointer-sized, so it is 64 bits wide in a 64-bit
    /// process.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_ListMeasurementSpot_size(nint list);

    /// <summary>
    /// The index is a nuint, so it can be compared directly with the count that the matching _size
    /// call returns.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_ListMeasurementSpot_item(nint list, nuint index);

    /// <summary>
    /// Releases a list obtained from getAllRectangles.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_ListMeasurementRectangle_free(nint list);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_ListMeasurementRectangle_size(nint list);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_ListMeasurementRectangle_item(nint list, nuint index);

    /// <summary>
    /// Releases a list obtained from getAllCircles.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_ListMeasurementCircle_free(nint list);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_ListMeasurementCircle_size(nint list);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_ListMeasurementCircle_item(nint list, nuint index);

    /// <summary>
    /// Releases a list obtained from getAllLines.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_ListMeasurementLine_free(nint list);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_ListMeasurementLine_size(nint list);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_ListMeasurementLine_item(nint list, nuint index);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_ListMeasurementDelta_free(nint list);

    /// <summary>
    /// This item function is declared ahead of its size function. P/Invoke binds each function by
    /// name, so declaration order has no effect.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_ListMeasurementDelta_item(nint list, nuint index);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_ListMeasurementDelta_size(nint list);

    /// <summary>
    /// Releases a list obtained from getAllReferences.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_ListMeasurementReference_free(nint list);

    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_ListMeasurementReference_size(nint list);

    /// <summary>
    /// Returns the reference at the given index as a raw handle, the last of the per-kind item
    /// accessors.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint ACS_ListMeasurementReference_item(nint list, nuint index);
    #endregion
}
