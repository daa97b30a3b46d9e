/*
 * Reads and sets the thermal value bounds through a ScaleACS obtained from ThermalImage.GetScale.
 */
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Image;

namespace FenleRel.Image;

public class Scale : Interfaces.Image.IScale
{
    private readonly ScaleACS scaleACS;

    internal Scale(ScaleACS scale)
    {
        scaleACS = scale;
    }

    /// <summary>
    /// Min and max are set together in one call; this class does not check their order.
    /// </summary>
    public void SetScale(ThermalValue min, ThermalValue max)
    {
        scaleACS.SetScale(min, max);
    }

    public ThermalValue GetMin()
    {
        return scaleACS.GetMin();
    }

    public ThermalValue GetMax()
    {
        return scaleACS.GetMax();
    }
}
