/*
 * Storage file formats; Unknown is zero, so a default value reads as Unknown.
 */
namespace FenleRel.Internal.ACSWrappers
{
    public enum StorageFileFormat
    {
        Unknown = 0,
        Jpeg,
        JpegVisual,
        JpegFusionPng,
        IrVisual
    }
}
