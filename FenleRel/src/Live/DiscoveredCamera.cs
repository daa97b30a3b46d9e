/*
 * Pairs a found camera's display name with the Identity that Camera.Connect takes.
 */
using FenleRel.Internal.ACSWrappers.Live;

namespace FenleRel.Live
{
    public class DiscoveredCamera
    {
        public required string DisplayName { get; init; }
        public required Identity Identity { get; init; }
    }
}
