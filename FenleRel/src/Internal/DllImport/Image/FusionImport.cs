/*
 * Declares the Cdecl bindings into atlas_c_sdk.dll that configure and read a native fusion object
 * through its handle. Settings travel as structs passed and returned by value, mostly as a set/get
 * pair for each fusion style, so the managed struct layouts must match the native ones exactly.
 * Changing a struct obtained from a getter has no effect on the fusion object until it is passed
 * back through the matching setter.
 */
using System.Runtime.InteropServices;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Image;
using static FenleRel.Internal.ACSWrappers.Image.FusionACS;

namespace FenleRel.Internal.DllImport.Image;

#region // Fusion object handling
internal static class FusionImport
{
    /// <summary>
    /// The mode crosses as a plain int in both directions. A caller must map values read back from
    /// getCurrentFusionMode the same way it mapped the values it wrote.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Fusion_setFusionMode(nint fusion, int mode);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int ACS_Fusion_getCurrentFusionMode(nint fusion);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Fusion_setMsx(nint fusion, ACS_FusionMsxSettings settings);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern ACS_FusionMsxSettings ACS_Fusion_getMsx(nint fusion);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Fusion_setPictureInPicture(nint fusion, ACS_FusionPipSettings settings);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern ACS_FusionPipSettings ACS_Fusion_getPictureInPicture(nint fusion);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Fusion_setVisualOnly(nint fusion, ACS_FusionVisualOnlySettings settings);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern ACS_FusionVisualOnlySettings ACS_Fusion_getVisualOnly(nint fusion);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Fusion_setBlending(nint fusion, ACS_FusionBlendingSettings settings);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern ACS_FusionBlendingSettings ACS_Fusion_getBlending(nint fusion);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Fusion_setThermalFusion(nint fusion, ACS_ThermalFusionSettings settings);

    /// <summary>
    /// These two each set a single ThermalValue, named min for Above and max for Below, instead of
    /// passing a whole ACS_ThermalFusionSettings struct.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Fusion_setThermalFusionAbove(nint fusion, ThermalValue min);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Fusion_setThermalFusionBelow(nint fusion, ThermalValue max);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern ACS_ThermalFusionSettings ACS_Fusion_getThermalFusion(nint fusion);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Fusion_setTransformation(nint fusion, ACS_Transformation transform);

    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern ACS_Transformation ACS_Fusion_getTransformation(nint fusion);

    /// <summary>
    /// Returns void and takes a buffer handle, so the result can only come back through that native
    /// object. The caller must supply a valid handle that stays alive for the whole call.
    /// </summary>
    [DllImport("atlas_c_sdk.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ACS_Fusion_getVisualData(nint fusion, nint buffer);
}
#endregion
