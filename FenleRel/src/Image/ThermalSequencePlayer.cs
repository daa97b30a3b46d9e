/*
 * Steps through the frames of a sequence file that a ThermalSequencePlayerACS opens at
 * construction. Navigation calls move the wrapper's current position. GetCurrentFrame wraps the
 * frame the wrapper then reports in a new ThermalImage, so each call yields a separate object.
 */
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Image;

namespace FenleRel.Image;

public class ThermalSequencePlayer
{
    private readonly ThermalSequencePlayerACS thermalSequencePlayerACS;

    public ThermalSequencePlayer(string filePath)
    {
        thermalSequencePlayerACS = new ThermalSequencePlayerACS(filePath);
    }

    public ulong FrameCount()
    {
        return thermalSequencePlayerACS.FrameCount();
    }

    public ThermalImage GetCurrentFrame()
    {
        return new ThermalImage(thermalSequencePlayerACS.GetCurrentFrame());
    }

    public void FirstFrame()
    {
        thermalSequencePlayerACS.FirstFrame();
    }

    public void LastFrame()
    {
        thermalSequencePlayerACS.LastFrame();
    }

    public bool PreviousFrame()
    {
        return thermalSequencePlayerACS.PreviousFrame();
    }

    /// <summary>
    /// The bool comes straight from the wrapper, so a loop such as while (player.NextFrame()) ends
    /// when the wrapper reports false.
    /// </summary>
    public bool NextFrame()
    {
        return thermalSequencePlayerACS.NextFrame();
    }

    public double GetFrameRate()
    {
        return thermalSequencePlayerACS.GetFrameRate();
    }

    /// <summary>
    /// The rate is passed unchanged; zero and negative values are not checked here.
    /// </summary>
    public void SetFrameRate(double newFramerate)
    {
        thermalSequencePlayerACS.SetFrameRate(newFramerate);
    }
}
