/*
 * Declares native entry points for placing, listing, querying and removing measurement shapes on a
 * remote device, together with the plain structs that carry their handles across the boundary.
 * Spots, rectangles, circles and lines each have a handle struct holding only an int id. The add
 * calls return those handles, and the list calls return an opaque pointer whose entries are read
 * through the size and item functions. Rectangle, circle and line handles can also be wrapped in a
 * tagged ACS_RemoteMeasurementMarker for the per-marker position, value and mask queries. As in
 * the other imports, _execute calls report through callbacks, while _executeSync calls return at
 * once.
 */
using FenleRel.Internal.ACSWrappers;
using System;
using System.Runtime.InteropServices;
using static FenleRel.Internal.DllImport.Live.RemoteMeasurementsImport;

namespace FenleRel.Internal.DllImport.Live
{
    internal class RemoteMeasurementsImport
    {

        /// <summary>
        /// Passed and returned by value, so its layout must stay a single 4-byte int to match the
        /// native handle; adding fields would shift every argument after it.
        /// </summary>
        public struct RemoteMeasurementSpot
        {
            public int id;
        }
        internal struct RemoteMeasurementRectangle
        {
            public int id;
        }
        internal struct RemoteMeasurementCircle
        {
            public int id;
        }
        internal struct RemoteMeasurementLine
        {
            public int id;
        }

        /// <summary>
        /// Overlapping fields at offset 0 make this a union the size of one int id; which member is
        /// meaningful depends on the type tag in ACS_RemoteMeasurementMarker.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        internal struct RemoteMeasurementMarker_TypeValue
        {
            [FieldOffset(0)] private RemoteMeasurementRectangle rectangle;
            [FieldOffset(0)] private RemoteMeasurementCircle circle;
            [FieldOffset(0)] private RemoteMeasurementLine line;
        }
        /// <summary>
        /// Tag-plus-union pair sent by value to the marker calls: type selects which handle in
        /// value is valid, and the field order must match the native struct.
        /// </summary>
        internal struct ACS_RemoteMeasurementMarker
        {
            private int type;
            private RemoteMeasurementMarker_TypeValue value;
        }

        /// <summary>
        /// The spot handle arrives later through onReceived with the same context pointer, so both
        /// delegates must stay referenced until one of them fires.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_Remote_Measurements_addSpot_execute(IntPtr remote, Point point, ACS_OnReceivedRemoteMeasurementSpot onReceived, PropertyACS.ACS_OnError onError, IntPtr context);
        /// <summary>
        /// Blocks and returns the new handle directly instead of an ACS_Error, so a failure cannot
        /// be seen from the return value here.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern RemoteMeasurementSpot ACS_Remote_Measurements_addSpot_executeSync(IntPtr remote, Point point);
        /// <summary>
        /// Returns an opaque native pointer; reading entries goes through
        /// ACS_ListRemoteMeasurementSpot_size and _item below.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ACS_Remote_Measurements_spots(IntPtr remote);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_Remote_Measurements_addRectangle_execute(IntPtr remote, Rectangle rectangle, ACS_OnReceivedRemoteMeasurementRectangle onReceived, PropertyACS.ACS_OnError onError, IntPtr context);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern RemoteMeasurementRectangle ACS_Remote_Measurements_addRectangle_executeSync(IntPtr remote, Rectangle rectangle);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ACS_Remote_Measurements_rectangles(IntPtr remote);
        /// <summary>
        /// The attribute applies to the next declaration despite the blank lines in between.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]


        internal static extern void ACS_Remote_Measurements_addCircle_execute(IntPtr remote, Circle circle, ACS_OnReceivedRemoteMeasurementCircle onReceived, PropertyACS.ACS_OnError onError, IntPtr context);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern RemoteMeasurementCircle ACS_Remote_Measurements_addCircle_executeSync(IntPtr remote, Circle circle);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ACS_Remote_Measurements_circles(IntPtr remote);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]


        internal static extern void ACS_Remote_Measurements_addLine_execute(IntPtr remote, Line line, ACS_OnReceivedRemoteMeasurementLine onReceived, PropertyACS.ACS_OnError onError, IntPtr context);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern RemoteMeasurementLine ACS_Remote_Measurements_addLine_executeSync(IntPtr remote, Line line);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ACS_Remote_Measurements_lines(IntPtr remote);

        /// <summary>
        /// ref passes a pointer to the caller's struct rather than a copy, unlike removeMarker,
        /// which takes its argument by value.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_Remote_Measurements_removeSpot_execute(IntPtr remote, ref RemoteMeasurementSpot spot, PropertyACS.ACS_OnCompletion onCompletion, PropertyACS.ACS_OnError onError, IntPtr context);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern ACS_Error ACS_Remote_Measurements_removeSpot_executeSync(IntPtr remote, ref RemoteMeasurementSpot spot);

        /// <summary>
        /// Removes a rectangle, circle or line through the tagged marker; spots are not part of the
        /// marker union and use removeSpot instead.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_Remote_Measurements_removeMarker_execute(IntPtr remote, ACS_RemoteMeasurementMarker marker, PropertyACS.ACS_OnCompletion onCompletion, PropertyACS.ACS_OnError onError, IntPtr context);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern ACS_Error ACS_Remote_Measurements_removeMarker_executeSync(IntPtr remote, ACS_RemoteMeasurementMarker marker);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_Remote_Measurements_removeAll_execute(IntPtr remote, PropertyACS.ACS_OnCompletion onCompletion, PropertyACS.ACS_OnError onError, IntPtr context);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern ACS_Error ACS_Remote_Measurements_removeAll_executeSync(IntPtr remote);

        /// <summary>
        /// Here the handle comes before the remote pointer, while spotValue takes remote first;
        /// arguments must follow each declaration's own order.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ACS_Remote_Measurements_spotPosition(RemoteMeasurementSpot shapeHandle, IntPtr remote);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ACS_Remote_Measurements_spotValue(IntPtr remote, RemoteMeasurementSpot shapeHandle);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ACS_Remote_Measurements_rectangleShape(RemoteMeasurementRectangle shapeHandle, IntPtr remote);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ACS_Remote_Measurements_circleShape(RemoteMeasurementCircle shapeHandle, IntPtr remote);

        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ACS_Remote_Measurements_lineShape(RemoteMeasurementLine shapeHandle, IntPtr remote);


        /// <summary>
        /// markerType is an int passed as-is alongside the marker, and the result is an opaque
        /// pointer, like the other queries in this group.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ACS_Remote_Measurements_position(IntPtr remote, ACS_RemoteMeasurementMarker shapeHandle, int markerType);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ACS_Remote_Measurements_hotSpotPosition(IntPtr remote, ACS_RemoteMeasurementMarker shapeHandle);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ACS_Remote_Measurements_coldSpotPosition(IntPtr remote, ACS_RemoteMeasurementMarker shapeHandle);
        /// <summary>
        /// The pointer returned here is the kind of mask the ACS_MeasurementCalcMaskFlags functions
        /// below take as their first argument.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ACS_Remote_Measurements_calcMask(IntPtr remote, ACS_RemoteMeasurementMarker shapeHandle);
        /// <summary>
        /// valueType is an int passed through unchanged to choose which value is read for the
        /// marker.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ACS_Remote_Measurements_value(IntPtr remote, ACS_RemoteMeasurementMarker shapeHandle, int valueType);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ACS_Remote_Measurements_hotSpotValue(IntPtr remote, ACS_RemoteMeasurementMarker shapeHandle);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ACS_Remote_Measurements_coldSpotValue(IntPtr remote, ACS_RemoteMeasurementMarker shapeHandle);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ACS_Remote_Measurements_averageValue(IntPtr remote, ACS_RemoteMeasurementMarker shapeHandle);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ACS_Remote_Measurements_markersActive(IntPtr remote, ACS_RemoteMeasurementMarker shapeHandle);

        /// <summary>
        /// The native bool is one byte wide.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ACS_MeasurementCalcMaskFlags_isSet(IntPtr mask, int flag);
        /// <summary>
        /// set and reset change one flag, given as an int, in the native mask the pointer refers
        /// to; isSet reads it back.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_MeasurementCalcMaskFlags_set(IntPtr mask, int flag);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ACS_MeasurementCalcMaskFlags_reset(IntPtr mask, int flag);

        /// <summary>
        /// index is pointer-sized to match the native size type; valid values run from 0 to the
        /// size returned by the matching _size call minus one, so a list of 3 spots takes indexes
        /// 0, 1 and 2.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern RemoteMeasurementSpot ACS_ListRemoteMeasurementSpot_item(IntPtr list, IntPtr index);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern RemoteMeasurementRectangle ACS_ListRemoteMeasurementRectangle_item(IntPtr list, IntPtr index);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern RemoteMeasurementCircle ACS_ListRemoteMeasurementCircle_item(IntPtr list, IntPtr index);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern RemoteMeasurementLine ACS_ListRemoteMeasurementLine_item(IntPtr list, IntPtr index);
        /// <summary>
        /// The count comes back as IntPtr; convert it with ToInt64 or ToInt32 before looping over
        /// items.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ACS_ListRemoteMeasurementSpot_size(IntPtr list);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ACS_ListRemoteMeasurementRectangle_size(IntPtr list);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ACS_ListRemoteMeasurementCircle_size(IntPtr list);
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ACS_ListRemoteMeasurementLine_size(IntPtr list);

        /// <summary>
        /// Returns an opaque native pointer like the measurement getters, although it belongs to
        /// the overlay rather than to measurements.
        /// </summary>
        [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr ACS_Remote_Overlay_hide(IntPtr remote);

        /// <summary>
        /// Gets the new handle by value together with the context pointer given to the matching add
        /// call, which lets the caller match the result to its request.
        /// </summary>
        internal delegate void ACS_OnReceivedRemoteMeasurementSpot(RemoteMeasurementSpot spot, IntPtr context);
        internal delegate void ACS_OnReceivedRemoteMeasurementRectangle(RemoteMeasurementRectangle rectangle, IntPtr context);
        internal delegate void ACS_OnReceivedRemoteMeasurementCircle(RemoteMeasurementCircle circle, IntPtr context);
        internal delegate void ACS_OnReceivedRemoteMeasurementLine(RemoteMeasurementLine line, IntPtr context);
    }
}
