namespace Valvobex.Cronos.Windows.Shell.Regions;

/// <summary>Keeps this namespace, which module code imports; the modules name their own regions.</summary>
internal static class RegionsNamespace { }
