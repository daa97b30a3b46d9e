using System.ComponentModel;

namespace SelraTra.Common.Camera.Enums;

/// <summary>The supported camera models; each description equals the model name.</summary>
public enum KSeriesModels
{
    [Description("K100")] K100,
    [Description("K45")] K45,
    [Description("K55")] K55,
    [Description("K65")] K65,
    [Description("K85")] K85,
    [Description("K130")] K130,
    [Description("FR_K45_75")] FR_K45_75
}
