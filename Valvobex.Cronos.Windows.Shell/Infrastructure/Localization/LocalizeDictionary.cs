using System.Reflection;

namespace Valvobex.Cronos.Windows.Shell.Infrastructure.Localization;

public static class LocalizeDictionary
{
    /// <summary>Assemblies whose string resources LocText searches, in order; this one first.</summary>
    public static IList<Assembly> ResourceAssemblies { get; } = new List<Assembly> { typeof(LocalizeDictionary).Assembly };
}
