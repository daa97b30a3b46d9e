/*
 * Image scale contract that sets and reads a min and max thermal value pair.
 */
using FenleRel.Internal.ACSWrappers;
namespace FenleRel.Interfaces.Image
{
    public interface IScale
    {
        void SetScale(ThermalValue min, ThermalValue max);
        ThermalValue GetMin();
        ThermalValue GetMax();
    }
}
