/*
 * Holds a voice annotation from ThermalImage.GetVoiceAnnotation. Data, Size and Format are each
 * read from the VoiceAnnotationACS on every call.
 */
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Image;

namespace FenleRel.Image;

public class VoiceAnnotation
{
    private readonly VoiceAnnotationACS voiceAnnotationACS;

    internal VoiceAnnotation(VoiceAnnotationACS voiceAnnotation)
    {
        voiceAnnotationACS = voiceAnnotation;
    }

    public byte[] Data()
    {
        return voiceAnnotationACS.Data();
    }

    public long Size()
    {
        return voiceAnnotationACS.Size();
    }

    public VoiceAnnotationFormat Format()
    {
        return voiceAnnotationACS.Format();
    }
}
