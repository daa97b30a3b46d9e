namespace SelraTra.Common.Camera.Enums;

/// <summary>Camera families; each name (its description) is the folder name of the family's pictures.</summary>
public enum Family
{
    OEB,
    IS,
    Ex
}
