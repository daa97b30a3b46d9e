namespace SelraTra.Common.Camera.Enums;

/// <summary>The supported camera models; the description of each is its name.</summary>
public enum KSeriesModels
{
    K100,
    K45,
    K55,
    K65,
    K85,
    K130,
    FR_K45_75
}
