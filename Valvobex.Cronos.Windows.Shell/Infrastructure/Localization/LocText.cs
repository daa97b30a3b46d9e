using System.Globalization;
using System.Resources;

namespace Valvobex.Cronos.Windows.Shell.Infrastructure.Localization;

public static class LocText
{
    private const string Extension = ".resources";

    /// <summary>
    /// The first string held under the key by the resources of the resource assemblies, in the
    /// current UI culture; the key itself where none holds it.
    /// </summary>
    public static string GetString(string key)
    {
        foreach (var assembly in LocalizeDictionary.ResourceAssemblies)
        {
            foreach (var name in assembly.GetManifestResourceNames().Where(n => n.EndsWith(Extension, StringComparison.Ordinal)))
            {
                var text = new ResourceManager(name[..^Extension.Length], assembly).GetString(key, CultureInfo.CurrentUICulture);
                if (text != null)
                {
                    return text;
                }
            }
        }
        return key;
    }
}
