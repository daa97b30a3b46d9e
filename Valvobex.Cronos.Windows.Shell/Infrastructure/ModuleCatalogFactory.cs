using Prism.Modularity;

namespace Valvobex.Cronos.Windows.Shell.Infrastructure;

public static class ModuleCatalogFactory
{
    // The module references this assembly, so it is named here and loaded by name.
    private const string FireModuleType = "SelraTra.Module.FireCamConfigurator.FireModule, SelraTra.Module.FireCamConfigurator";

    public static IModuleCatalog Create() => new ModuleCatalog().AddModule(FireModuleType);
}
