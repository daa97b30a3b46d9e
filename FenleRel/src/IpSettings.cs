/*
 * Value struct with one IP address string, which is null when the struct is default-constructed.
 */
using FenleRel.Image;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Image;

namespace FenleRel;

public struct IpSettings
{
    public string IpAddress;
}
