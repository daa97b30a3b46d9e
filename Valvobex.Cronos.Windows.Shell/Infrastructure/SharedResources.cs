using System.Reflection;
using System.Windows;

namespace Valvobex.Cronos.Windows.Shell.Infrastructure;

public static class SharedResources
{
    private const string Component = ";component/";

    /// <summary>One of this assembly's dictionaries, Resources/{name}.xaml.</summary>
    public static ResourceDictionary GetResourceDictionary(string name) =>
        GetResourceDictionary(typeof(SharedResources).Assembly.FullName, $"Resources/{name}.xaml");

    public static ResourceDictionary GetImageResourceDictionary(Assembly assembly, string pack) =>
        GetResourceDictionary(assembly.FullName, pack);

    /// <summary>
    /// The dictionary at the pack path's component part, read from the given assembly whatever
    /// assembly the pack path itself names.
    /// </summary>
    public static ResourceDictionary GetResourceDictionary(string assemblyFullName, string pack)
    {
        var component = pack.IndexOf(Component, StringComparison.Ordinal);
        var path = component < 0 ? pack.TrimStart('/') : pack[(component + Component.Length)..];
        var assemblyName = new AssemblyName(assemblyFullName).Name;
        return new ResourceDictionary { Source = new Uri($"pack://application:,,,/{assemblyName}{Component}{path}") };
    }
}
