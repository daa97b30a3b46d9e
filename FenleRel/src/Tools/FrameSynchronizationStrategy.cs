namespace FenleRel.Tools
{
    /// <summary>
    /// Represents the strategy used to synchronize the frame loop.
    /// </summary>
    internal enum FrameSynchronizationStrategy
    {
        /// <summary>
        /// Order gives the underlying values; reordering changes what stored or passed numbers
        /// mean.
        /// </summary>
        ThreadSleep,
        Spinlock,
        Manual
    }
}
