using Unity;

namespace Valvobex.Cronos.Windows.Shell.Infrastructure;

public static class Utilities
{
    /// <summary>The application's container, set by the shell once it exists.</summary>
    public static IUnityContainer Container { get; set; }
}
