/*
 * Display modes; None is explicitly zero and the others follow in order.
 */
namespace FenleRel.Internal.ACSWrappers.Live
{
    public enum DisplayMode
    {
        None = 0,
        Fusion,
        Pip,
        Msx,
        Digital,
        Diff,
        Blending
    }
}
