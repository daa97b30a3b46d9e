/*
 * Settings class for Fusion's thermal fusion setter and getter; it declares no fields, only a
 * public constructor.
 */
using FenleRel.Live;

namespace FenleRel.Image;

public class ThermalFusionSettings
{
    public ThermalFusionSettings()
    {
    }
}
