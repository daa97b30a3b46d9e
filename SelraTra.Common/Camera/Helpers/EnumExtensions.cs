using System.ComponentModel;
using System.Reflection;

namespace SelraTra.Common.Camera.Helpers;

public static class EnumExtensions
{
    /// <summary>The member's Description attribute, or its name when it has none.</summary>
    public static string GetDescription(this Enum value)
    {
        return value.GetType().GetField(value.ToString())?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
    }
}
