/*
 * Voice annotation audio formats; Unknown is zero, so a default value reads as Unknown.
 */
namespace FenleRel.Image
{
    public enum VoiceAnnotationFormat
    {
        Unknown = 0,
        Mp3,
        Wav,
        Invalid
    }
}
