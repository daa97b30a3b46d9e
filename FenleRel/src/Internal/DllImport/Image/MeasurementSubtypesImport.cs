/*
 * Declares the native entry points for measurement shapes on a thermal image, grouped by kind:
 * area, circle, delta, line, marker, rectangle, reference, shape and spot. Each function takes an
 * IntPtr handle to a native object as its first argument and either reads one property or sets
 * one, and the class has no fields, so it keeps no state between calls. Circle, line and rectangle
 * handles can be turned into area, marker or shape handles through their as* functions, while
 * delta, reference and spot handles only have an as-shape function. The resulting handle is then
 * passed to that group's functions. Positions come back as Point, temperatures as ThermalValue,
 * and a delta as ThermalDeltaImport.ACS_ThermalDelta.
 */
using System;
using System.Runtime.InteropServices;
using FenleRel.Internal.ACSWrappers;

namespace FenleRel.Internal.DllImport.Image
{
    /// <summary>
    /// All calls here use the Cdecl convention, so the caller clears the arguments from the stack.
    /// Each signature must match the native prototype in argument count, order and size, or the
    /// native side reads the wrong values.
    /// </summary>
    internal class MeasurementSubtypesImport
    {
        /// <summary>
        /// Structs default to sequential layout, so the five doubles sit at offsets 0, 8, 16, 24
        /// and 32, and the bool sits at offset 40. Padding to the 8-byte alignment gives a
        /// marshalled size of 48.
        /// </summary>
        internal struct ACS_AreaDimensions
        {
            double area;
            double height;
            double width;
            double length;
            double radius;
            /// <summary>
            /// A bool field in a marshalled struct defaults to a 4-byte value. That makes the
            /// struct non-blittable, so it is copied field by field at each call.
            /// </summary>
            bool valid;
        }

        // MeasurementArea functions
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal extern static int ACS_MeasurementArea_getWidth(IntPtr area);

        /// <summary>
        /// Width and height come back as whole ints, unlike the double fields of
        /// ACS_AreaDimensions.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal extern static int ACS_MeasurementArea_getHeight(IntPtr area);

        /// <summary>
        /// This call and ACS_MeasurementArea_setAreaCalc read and write the same flag on the area
        /// handle. The bool goes through the default bool marshaller in both directions.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal extern static bool ACS_MeasurementArea_getAreaCalc(IntPtr area);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal extern static void ACS_MeasurementArea_setAreaCalc(IntPtr area, bool enable);

        /// <summary>
        /// Returns the whole dimension record by value in one call, so the caller gets every field
        /// together and does not read the area in several steps.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal extern static ACS_AreaDimensions ACS_MeasurementArea_getAreaDimensions(IntPtr area);

        // MeasurementCircle functions
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal extern static void ACS_MeasurementCircle_setSize(IntPtr circle, int x, int y, int radius);

        /// <summary>
        /// Returns the position as a Point by value. Together with ACS_MeasurementCircle_getRadius,
        /// it reads back the three ints given to ACS_MeasurementCircle_setSize.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal extern static Point ACS_MeasurementCircle_getPosition(IntPtr circle);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal extern static int ACS_MeasurementCircle_getRadius(IntPtr circle);

        /// <summary>
        /// The as* functions take the circle handle and return a handle of another measurement kind
        /// for that group's functions. The result is a bare IntPtr, and nothing in this class frees
        /// or tracks it.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal extern static IntPtr ACS_MeasurementCircle_asMeasurementArea(IntPtr circle);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal extern static IntPtr ACS_MeasurementCircle_asMeasurementMarker(IntPtr circle);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal extern static IntPtr ACS_MeasurementCircle_asMeasurementShape(IntPtr circle);

        // MeasurementDelta functions
        private enum ACS_DeltaMemberValueType
        {
            /// <summary>
            /// Members are numbered by position, so min is 0, max 1, avg 2 and value 3. Inserting
            /// or reordering a member shifts every value after it.
            /// </summary>
            ACS_DeltaMemberValueType_min,
            ACS_DeltaMemberValueType_max,
            ACS_DeltaMemberValueType_avg,
            ACS_DeltaMemberValueType_value
        };
        /// <summary>
        /// The returned struct is declared in ThermalDeltaImport, so a layout change there also
        /// changes what this call reads back. The value can be passed directly to the
        /// ACS_ThermalDelta_as* conversions.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern ThermalDeltaImport.ACS_ThermalDelta ACS_MeasurementDelta_getDeltaValue(IntPtr delta);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern IntPtr ACS_MeasurementDelta_getMember1(IntPtr delta);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern IntPtr ACS_MeasurementDelta_getMember2(IntPtr delta);

        /// <summary>
        /// The value type travels as a plain int, not as ACS_DeltaMemberValueType. Callers outside
        /// this class cannot reach that private enum and pass the number themselves.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern int ACS_MeasurementDelta_getMember1ValueType(IntPtr delta);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern int ACS_MeasurementDelta_getMember2ValueType(IntPtr delta);

        /// <summary>
        /// Sets the member handle and its value type together in one call.
        /// ACS_MeasurementDelta_getMember1 and ACS_MeasurementDelta_getMember1ValueType read the
        /// two back separately.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern void ACS_MeasurementDelta_setMember1(IntPtr delta, IntPtr member1, int member1ValueType);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern void ACS_MeasurementDelta_setMember2(IntPtr delta, IntPtr member2, int member2ValueType);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern IntPtr ACS_MeasurementDelta_asMeasurementShape(IntPtr delta);

        // MeasurementLine functions
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern void ACS_MeasurementLine_setLine(IntPtr line, int x1, int y1, int x2, int y2);

        /// <summary>
        /// Takes only the x coordinate, so the line is fixed by one number.
        /// ACS_MeasurementLine_setHorizontalLine works the same way with y.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern void ACS_MeasurementLine_setVerticalLine(IntPtr line, int x);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern void ACS_MeasurementLine_setHorizontalLine(IntPtr line, int y);

        /// <summary>
        /// The start and end are read back as two separate Points. A caller needs both calls to
        /// rebuild the four ints passed to ACS_MeasurementLine_setLine.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern Point ACS_MeasurementLine_getStartPosition(IntPtr line);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern Point ACS_MeasurementLine_getEndPosition(IntPtr line);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern IntPtr ACS_MeasurementLine_asMeasurementArea(IntPtr line);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern IntPtr ACS_MeasurementLine_asMeasurementMarker(IntPtr line);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern IntPtr ACS_MeasurementLine_asMeasurementShape(IntPtr line);

        // MeasurementMarker functions
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern ThermalValue ACS_MeasurementMarker_getMaxValue(IntPtr marker);

        /// <summary>
        /// Each value getter returns a ThermalValue by value, so the caller gets a copy and holds
        /// no reference into native memory.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern ThermalValue ACS_MeasurementMarker_getMinValue(IntPtr marker);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern ThermalValue ACS_MeasurementMarker_getAvgValue(IntPtr marker);

        /// <summary>
        /// The get and set calls for the min and max markers are declared out of pairing order.
        /// Here ACS_MeasurementMarker_setMinMarker follows this getter, and
        /// ACS_MeasurementMarker_setMaxMarker comes later.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern bool ACS_MeasurementMarker_getMaxMarker(IntPtr marker);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern void ACS_MeasurementMarker_setMinMarker(IntPtr marker, bool value);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern bool ACS_MeasurementMarker_getMinMarker(IntPtr marker);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern void ACS_MeasurementMarker_setMaxMarker(IntPtr marker, bool value);

        /// <summary>
        /// Each marker position is returned as a Point by value, separately from the temperature
        /// read by the matching value getter.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern Point ACS_MeasurementMarker_getMaxMarkerPosition(IntPtr marker);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern Point ACS_MeasurementMarker_getMinMarkerPosition(IntPtr marker);

        /// <summary>
        /// The avg, min and max calculation flags each have their own get and set pair, and every
        /// pair takes the same marker handle.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern bool ACS_MeasurementMarker_getAvgCalc(IntPtr marker);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern void ACS_MeasurementMarker_setAvgCalc(IntPtr marker, bool enable);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern bool ACS_MeasurementMarker_getMinCalc(IntPtr marker);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern void ACS_MeasurementMarker_setMinCalc(IntPtr marker, bool enable);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern bool ACS_MeasurementMarker_getMaxCalc(IntPtr marker);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern void ACS_MeasurementMarker_setMaxCalc(IntPtr marker, bool enable);

        // MeasurementRectangle functions
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern void ACS_MeasurementRectangle_setRectangle(IntPtr rectangle, int x, int y, int width, int height);

        /// <summary>
        /// Only the position is read back here. Width and height are read by passing the handle
        /// from ACS_MeasurementRectangle_asMeasurementArea to ACS_MeasurementArea_getWidth and
        /// ACS_MeasurementArea_getHeight.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern Point ACS_MeasurementRectangle_getPosition(IntPtr rectangle);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern IntPtr ACS_MeasurementRectangle_asMeasurementArea(IntPtr rectangle);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern IntPtr ACS_MeasurementRectangle_asMeasurementMarker(IntPtr rectangle);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern IntPtr ACS_MeasurementRectangle_asMeasurementShape(IntPtr rectangle);

        // MeasurementReference functions
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern ThermalValue ACS_MeasurementReference_getValue(IntPtr reference);

        /// <summary>
        /// The ThermalValue is passed by value, so the native side receives a copy, and later
        /// changes to the caller's variable are not seen.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern void ACS_MeasurementReference_setValue(IntPtr reference, ThermalValue value);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern IntPtr ACS_MeasurementReference_asMeasurementShape(IntPtr reference);

        // MeasurementShape functions
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern int ACS_MeasurementShape_getId(IntPtr shape);

        /// <summary>
        /// Returns a raw pointer, not a string. CharSet.Unicode affects only string and char
        /// parameters, so the caller must read and decode the text itself.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern IntPtr ACS_MeasurementShape_getLabel(IntPtr shape);

        /// <summary>
        /// The byte array is pinned and passed as a pointer to its first element. The caller
        /// chooses the encoding, and CharSet has no effect on a byte[] parameter.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern void ACS_MeasurementShape_setLabel(IntPtr shape, byte[] label);

        // MeasurementSpot functions
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern void ACS_MeasurementSpot_setSpot(IntPtr spot, int x, int y);

        /// <summary>
        /// A spot gives a single ThermalValue, where a marker has separate min, max and avg
        /// getters.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern ThermalValue ACS_MeasurementSpot_getValue(IntPtr spot);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern Point ACS_MeasurementSpot_getPosition(IntPtr spot);

        /// <summary>
        /// A spot, like a reference, converts only to a shape handle, so label and id are its only
        /// shared properties here.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern IntPtr ACS_MeasurementSpot_asMeasurementShape(IntPtr spot);

    }
}
