namespace FenleRel.Internal.ACSWrappers.Image.FusionExtensions;

/// <summary>
/// Holds no members; it only reserves this namespace for extension methods.
/// </summary>
internal static class Extensions
{
}
