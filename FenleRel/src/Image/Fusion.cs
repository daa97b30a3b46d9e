/*
 * Thin facade over a FusionACS, and only this assembly can create it because its constructor is
 * internal. Each setter forwards its settings object to the wrapper, and each getter returns what
 * the wrapper reports. All fusion state therefore lives in FusionACS, and this class adds no
 * checks or caching.
 */
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Image;

namespace FenleRel.Image;

public class Fusion
{
    private readonly FusionACS fusionACS;

    internal Fusion(FusionACS fusion)
    {
        fusionACS = fusion;
    }

    /// <summary>
    /// The mode is a raw int passed through unchanged; no range check is made here.
    /// </summary>
    public void SetFusionMode(int mode)
    {
        fusionACS.SetFusionMode(mode);
    }

    public int GetCurrentFusionMode()
    {
        return fusionACS.GetCurrentFusionMode();
    }

    public void SetMsx(FusionMsxSettings settings)
    {
        fusionACS.SetMsx(settings);
    }

    public FusionMsxSettings GetMsx()
    {
        return fusionACS.GetMsx();
    }

    public void SetPictureInPicture(FusionPipSettings settings)
    {
        fusionACS.SetPictureInPicture(settings);
    }

    public FusionPipSettings GetPictureInPicture()
    {
        return fusionACS.GetPictureInPicture();
    }

    public void SetVisualOnly(FusionVisualOnlySettings settings)
    {
        fusionACS.SetVisualOnly(settings);
    }

    public FusionVisualOnlySettings GetVisualOnly()
    {
        return fusionACS.GetVisualOnly();
    }

    public void SetBlending(FusionBlendingSettings settings)
    {
        fusionACS.SetBlending(settings);
    }

    public FusionBlendingSettings GetBlending()
    {
        return fusionACS.GetBlending();
    }

    public void SetThermalFusion(ThermalFusionSettings settings)
    {
        fusionACS.SetThermalFusion(settings);
    }

    /// <summary>
    /// Only the lower bound is passed here; the upper bound has its own setter,
    /// SetThermalFusionBelow.
    /// </summary>
    public void SetThermalFusionAbove(ThermalValue min)
    {
        fusionACS.SetThermalFusionAbove(min);
    }

    public void SetThermalFusionBelow(ThermalValue max)
    {
        fusionACS.SetThermalFusionBelow(max);
    }

    public ThermalFusionSettings GetThermalFusion()
    {
        return fusionACS.GetThermalFusion();
    }

    public void SetTransformation(Transformation transform)
    {
        fusionACS.SetTransformation(transform);
    }

    public Transformation GetTransformation()
    {
        return fusionACS.GetTransformation();
    }

    /// <summary>
    /// Fills the caller's buffer through its internal wrapper field instead of returning a new one;
    /// a null buffer throws NullReferenceException before the wrapper is reached.
    /// </summary>
    public void GetVisualData(ImageBuffer buffer)
    {
        fusionACS.GetVisualData(buffer.imageBufferACS);
    }
}
