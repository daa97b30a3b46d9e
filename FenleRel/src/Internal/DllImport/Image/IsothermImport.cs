/*
 * Declares P/Invoke bindings to the native atlas_c_sdk library for thermal-image isotherms.
 * Blittable structs mirror the native tagged unions: an int tag chosen from the nested enums, plus
 * an explicit-layout union whose members all start at offset 0. The functions work on three kinds
 * of opaque handle: an isotherm collection, a single isotherm, and native lists.
 * ACS_Isotherms_getAll returns a list that callers read with the ACS_ListIsotherm size and item
 * calls and then release with ACS_ListIsotherm_free. The Ycbcr list calls allocate, edit and free
 * native color lists.
 */
using System.Runtime.InteropServices;

using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Image;

namespace FenleRel.Internal.DllImport.Image;

internal class IsothermImport
{
    /// <summary>
    /// Values are sent as the int tag in ACS_Isotherm_Type.type, so their positions matter:
    /// Unsupported is 0, Above 1, Interval 3 and Insulation 5. Reordering them changes the numbers
    /// the native side receives.
    /// </summary>
    internal enum IsothermTypes
    {
        Unsupported,
        Above,
        Below,
        Interval,
        Humidity,
        Insulation
    };

    /// <summary>
    /// Used as the int tag in ACS_Isotherm_FillMode.type: BlendedColor is 0 and Palette is 1. The
    /// tag tells which member of ACS_FillModeType holds meaningful data.
    /// </summary>
    internal enum IsothermFillModes
    {
        BlendedColor,
        Palette
    }

    /// <summary>
    /// Stored as a plain int in ACS_FillMode_BlendedColor.blendingMode, running from Solid 0 to
    /// LinkedY 3.
    /// </summary>
    internal enum BlendingMode
    {
        Solid,
        Transparent,
        FollowY,
        LinkedY
    }

    /// <summary>
    /// Overlays every isotherm variant at offset 0, so the struct is as large as its largest
    /// variant and only the one named by the tag holds meaningful data. No member of this class
    /// reads the private fields, so values of this type only carry bytes between native calls.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    internal struct ACS_Isotherm_TypeValue
    {
        [FieldOffset(0)] private ACS_Isotherm_Above above;
        [FieldOffset(0)] private ACS_Isotherm_Below below;
        [FieldOffset(0)] private ACS_Isotherm_Interval interval;
        [FieldOffset(0)] private ACS_Isotherm_Humidity humidity;
        [FieldOffset(0)] private ACS_Isotherm_Insulation insulation;
    }

    /// <summary>
    /// Pairs the tag with its union. For an interval isotherm, for example, type is 3 and value
    /// holds the min and max pair.
    /// </summary>
    internal struct ACS_Isotherm_Type
    {
        [MarshalAs(UnmanagedType.I4)] internal int type;
        internal ACS_Isotherm_TypeValue value;
    }

    private struct ACS_Isotherm_Interval
    {
        private Internal.ACSWrappers.ThermalValue min;
        private Internal.ACSWrappers.ThermalValue max;
    }

    private struct ACS_Isotherm_Above
    {
        private Internal.ACSWrappers.ThermalValue cutoff;
    }

    private struct ACS_Isotherm_Below
    {
        private Internal.ACSWrappers.ThermalValue cutoff;
    }

    /// <summary>
    /// Fields keep sequential layout, so their order and types must match the native struct byte
    /// for byte.
    /// </summary>
    private struct ACS_Isotherm_Humidity
    {
        private float airHumidity;
        private float airHumidityAlarmLevel;
        private Internal.ACSWrappers.ThermalValue atmosphericTemperature;
        private Internal.ACSWrappers.ThermalValue dewPointTemperature;
        private Internal.ACSWrappers.ThermalValue thresholdTemperature;
    }

    private struct ACS_Isotherm_Insulation
    {
        private ThermalValue indoorAirTemperature;
        private ThermalValue outdoorAirTemperature;
        private float insulationFactor;
        private ThermalValue insulationTemperature;
    }

    /// <summary>
    /// Holds colors only as a native pointer. Managed code cannot see what it points to without
    /// going through native calls.
    /// </summary>
    internal struct ACS_FillMode_Palette
    {
        internal IntPtr colors;
    }

    internal struct ACS_FillMode_BlendedColor
    {
        public int blendingMode;
        public Ycbcr color;
    }

    /// <summary>
    /// Shares offset 0 between the palette pointer and the blended color, so writing one member
    /// overwrites the bytes of the other.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    internal struct ACS_FillModeType
    {
        [FieldOffset(0)] public ACS_FillMode_Palette palette;

        [FieldOffset(0)] public ACS_FillMode_BlendedColor color;
    }

    internal struct ACS_Isotherm_FillMode
    {
        [MarshalAs(UnmanagedType.I4)] internal int type;
        internal ACS_FillModeType value;
    }

    /// <summary>
    /// Takes an IsothermTypes value as an int and returns a filled-in tag-and-union pair. This is
    /// the way managed code gets variant data it cannot build field by field.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern ACS_Isotherm_Type ACS_Isotherm_Type_getDefault(int isothermType);

    #region isotherms
    /// <summary>
    /// Passes the type and fill mode by reference so the native side reads them in place. Returns a
    /// handle to the new isotherm in the collection.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Isotherms_add(
        IntPtr isotherms,
        ref ACS_Isotherm_Type type,
        ref ACS_Isotherm_FillMode fillMode
    );

    /// <summary>
    /// The id is the one given by ACS_Isotherm_getId, and is a native size_t.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Isotherms_remove(IntPtr isotherms, nuint id);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Isotherms_find(IntPtr isotherms, nuint id);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Isotherms_clear(IntPtr isotherms);

    /// <summary>
    /// Without a MarshalAs attribute, the return value is marshaled as a 4-byte Win32 BOOL.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern bool ACS_Isotherms_empty(IntPtr isotherms);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_Isotherms_size(IntPtr isotherms);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_Isotherm_getId(IntPtr isotherm);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern ACS_Isotherm_Type ACS_Isotherm_getType(IntPtr isotherm);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Isotherm_setType(
        IntPtr isotherm,
        ref ACS_Isotherm_Type newType);
    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern ACS_Isotherm_FillMode ACS_Isotherm_getFillMode(IntPtr isotherm);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Isotherm_setFillMode(IntPtr isotherm, ref ACS_Isotherm_FillMode fillmode);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern Ycbcr ACS_Isotherms_getPaletteColor1(IntPtr isotherm);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern Ycbcr ACS_Isotherms_getPaletteColor2(IntPtr isotherm);

    /// <summary>
    /// Returns a native list handle. It must be released with ACS_ListIsotherm_free after reading.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_Isotherms_getAll(IntPtr isotherms);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_ListIsotherm_free(IntPtr list);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_ListIsotherm_size(IntPtr list);

    /// <summary>
    /// The index is counted against ACS_ListIsotherm_size for the same list.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_ListIsotherm_item(IntPtr list, nuint index);

    #endregion

    #region List

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nuint ACS_ListYcbcr_size(IntPtr list);

    /// <summary>
    /// A list from this call is released with ACS_ListYcbcr_free.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr ACS_ListYcbcr_alloc();

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_ListYcbcr_free(IntPtr list);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern Ycbcr ACS_ListYcbcr_item(IntPtr list, nuint index);

    /// <summary>
    /// The color is passed by value, not by reference.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_ListYcbcr_addItem(IntPtr list, Ycbcr newItem);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_ListYcbcr_removeItem(IntPtr list, Ycbcr item);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_ListYcbcr_clear(IntPtr list);

    #endregion
}
