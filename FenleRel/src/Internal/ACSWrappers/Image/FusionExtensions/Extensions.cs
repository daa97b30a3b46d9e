/*
 * Extension methods pair each public fusion settings type, and Transformation, with its native ACS
 * struct, so callers can write settings.ToACS() or native.FromACS(). Neither direction reads its
 * argument, and the result is always a newly default-constructed instance.
 */
using FenleRel.Image;
using static FenleRel.Internal.ACSWrappers.Image.FusionACS;

namespace FenleRel.Internal.ACSWrappers.Image.FusionExtensions;

/// <summary>
/// Converts the fusion settings to and from the native structs. The settings classes carry no
/// fields yet, so each conversion gives a default value.
/// </summary>
internal static class Extensions
{
    internal static ACS_FusionMsxSettings ToACS(this FusionMsxSettings settings) => new();
    internal static FusionMsxSettings FromACS(this ACS_FusionMsxSettings settings) => new();

    internal static ACS_FusionPipSettings ToACS(this FusionPipSettings settings) => new();
    internal static FusionPipSettings FromACS(this ACS_FusionPipSettings settings) => new();

    internal static ACS_FusionVisualOnlySettings ToACS(this FusionVisualOnlySettings settings) => new();
    internal static FusionVisualOnlySettings FromACS(this ACS_FusionVisualOnlySettings settings) => new();

    internal static ACS_FusionBlendingSettings ToACS(this FusionBlendingSettings settings) => new();
    internal static FusionBlendingSettings FromACS(this ACS_FusionBlendingSettings settings) => new();

    internal static ACS_ThermalFusionSettings ToACS(this ThermalFusionSettings settings) => new();
    internal static ThermalFusionSettings FromACS(this ACS_ThermalFusionSettings settings) => new();

    /// <summary>
    /// Transformation follows the same pattern: values set on it are not carried into the native
    /// struct, and a native transform comes back as a default Transformation.
    /// </summary>
    internal static ACS_Transformation ToACS(this Transformation transform) => new();
    internal static Transformation FromACS(this ACS_Transformation transform) => new();
}
