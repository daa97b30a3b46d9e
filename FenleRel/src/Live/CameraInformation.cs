/*
 * Holds descriptive data about one camera as immutable values; every property is required, so an
 * object initializer must set all fourteen before the object can be created.
 */
using FenleRel.Internal.ACSWrappers.Live;


namespace FenleRel.Live
{
    public class CameraInformation
    {
        public required string ModelName { get; init; }
        public required string Name { get; init; }
        public required string DisplayName { get; init; }
        public required string Description { get; init; }
        public required string SerialNumber { get; init; }
        public required string OsImageKitName { get; init; }
        public required string SwCombinationVersion { get; init; }
        public required string ConfKitName { get; init; }
        public required string Article { get; init; }
        /// <summary>
        /// The date is typed as a string, not a DateTime.
        /// </summary>
        public required string Date { get; init; }
        public required int ResolutionWidth { get; init; }
        public required int ResolutionHeight { get; init; }
        public required string FirmwareRevision { get; init; }
        public required string HwType { get; init; }
    }
}
