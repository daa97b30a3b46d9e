using FenleRel.Internal.ACSWrappers;

namespace FenleRel;

using System;

/// <summary>
/// Representation of the ways to connect a device to the host.
/// </summary>
[Flags]
public enum CommunicationInterface : uint
{
    /// <summary> Connect over USB</summary>
    USB = 0x01,
    /// <summary> Connect over Network </summary>
    Network = 0x02,
    /// <summary> Connect to the emulator.</summary>
    Emulator = 0x08,
}
