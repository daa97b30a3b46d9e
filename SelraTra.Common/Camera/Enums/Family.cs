using System.ComponentModel;

namespace SelraTra.Common.Camera.Enums;

/// <summary>Camera families; each description is the folder name of the family's pictures.</summary>
public enum Family
{
    [Description("OEB")] OEB,
    [Description("IS")] IS,
    [Description("Ex")] Ex
}
