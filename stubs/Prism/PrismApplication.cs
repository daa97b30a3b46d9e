// A small replacement of Prism written for this project.
using System.Windows;
using Prism.Container.Unity;
using Prism.Events;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Navigation.Regions;
using Unity;

namespace Prism.Unity;

public abstract class PrismApplication : Application
{
    public IContainerProvider Container { get; private set; }

    /// <summary>
    /// Container and region manager, module catalog, registrations, module registrations, shell,
    /// module initialisation, then the shell is shown.
    /// </summary>
    protected override void OnStartup(StartupEventArgs e)
    {
        base.OnStartup(e);
        var unity = new UnityContainer();
        var container = new UnityContainerExtension(unity);
        Container = container;
        var regionManager = new RegionManager(container);
        unity.RegisterInstance<IEventAggregator>(new EventAggregator());
        unity.RegisterInstance<IRegionManager>(regionManager);

        var catalog = CreateModuleCatalog();
        RegisterTypes(container);
        // Modules are built by the container, so their [Dependency] properties are filled.
        var modules = catalog.Modules.Select(type => (IModule)unity.Resolve(type)).ToList();
        modules.ForEach(module => module.RegisterTypes(container));

        var shell = CreateShell();
        modules.ForEach(module => module.OnInitialized(container));
        MainWindow = shell;
        shell.Show();
    }

    protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

    protected abstract Window CreateShell();

    protected virtual IModuleCatalog CreateModuleCatalog() => new ModuleCatalog();
}
