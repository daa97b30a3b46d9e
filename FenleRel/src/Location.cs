using System;
using FenleRel.Internal.ACSWrappers;

namespace FenleRel;

/// <summary>
/// Enum of possible memory locations
/// </summary>
public enum Location
{
    /// <summary> Unknown location </summary>
    Unknown = 0,
    /// <summary> Active memory of the camera </summary>
    Active = 1,
    /// <summary> Image base of the camera </summary>
    ImageBase = 2
}
