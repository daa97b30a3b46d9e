namespace SelraTra.Common.Camera.Enums;

/// <summary>The gain (temperature range) choices of a camera mode.</summary>
public enum GainMode
{
    Auto,
    Low,
    Manual
}
