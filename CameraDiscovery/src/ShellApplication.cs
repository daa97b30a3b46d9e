/*
 * Boots the Prism application on a Unity container and lets only one instance with this
 * application domain name run. The constructor keeps a separate container holding the module
 * catalog and hooks process-wide exception, exit and user-preference handlers. OnStartup claims a
 * named mutex and shuts down at once if another instance created it. Otherwise it merges the
 * shared resource dictionaries and hands over to the Prism base startup, which calls the overrides
 * below, RegisterTypes before CreateShell.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Media.Imaging;
using CameraDiscovery;
using Valvobex.Cronos.Windows.Shell.Infrastructure;
using Prism.Container.Unity;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Unity;
using Serilog;
using Serilog.Events;
using Unity;
using Microsoft.Win32;

public sealed partial class ShellApplication : PrismApplication, IDisposable
{
    private readonly UnityContainer _moduleContainer;
    private DiscoveryWindow _shellWindow;
    private Mutex _singleInstanceMutex;

    public ShellApplication()
    {
        // The catalog is kept in a container separate from Prism's, and CreateModuleCatalog reads
        // it back later.
        _moduleContainer = new UnityContainer();
        _moduleContainer.RegisterInstance<IModuleCatalog>(ModuleCatalogFactory.Create());
        // Drops cached culture data so that culture read later, such as the window's display
        // language, reflects current system settings.
        CultureInfo.CurrentCulture.ClearCachedData();
        AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
        DispatcherUnhandledException += OnDispatcherUnhandledException;
        Application.Current.Exit += OnApplicationExit;
        SystemEvents.UserPreferenceChanged += OnUserPreferenceChanged;
    }

    protected override void OnStartup(StartupEventArgs e)
    {
        var mutexName = AppDomain.CurrentDomain.FriendlyName;
        // Created initially owned; createdNew is false when the name already exists, meaning
        // another instance is running. The field keeps the mutex for the app's lifetime.
        _singleInstanceMutex = new Mutex(true, mutexName, out var createdNew);
        if (!createdNew)
        {
            Application.Current.Shutdown();
            return;
        }

        Resources.MergedDictionaries.Add(SharedResources.GetResourceDictionary("ResourceDictionary1"));
        Resources.MergedDictionaries.Add(SharedResources.GetResourceDictionary("ResourceDictionary2"));
        Resources.MergedDictionaries.Add(SharedResources.GetResourceDictionary("ResourceDictionary3"));
        Resources.MergedDictionaries.Add(SharedResources.GetResourceDictionary("ResourceDictionary4"));
        Resources.MergedDictionaries.Add(SharedResources.GetResourceDictionary("ResourceDictionary5"));
        Resources.MergedDictionaries.Add(SharedResources.GetResourceDictionary("ResourceDictionary6"));
        Resources.MergedDictionaries.Add(SharedResources.GetResourceDictionary("ResourceDictionary7"));
        Resources.MergedDictionaries.Add(SharedResources.GetResourceDictionary("ResourceDictionary8"));
        Resources.MergedDictionaries.Add(SharedResources.GetResourceDictionary("ResourceDictionary9"));
        Resources.MergedDictionaries.Add(SharedResources.GetResourceDictionary("ResourceDictionary10"));
        // Closing the discovery window, which is the main window, ends the application.
        ShutdownMode = ShutdownMode.OnMainWindowClose;
        base.OnStartup(e);
    }

    protected override void RegisterTypes(IContainerRegistry containerRegistry)
    {
        // This is a transient registration, so each resolve of the named Window builds a new
        // DiscoveryWindow through its public constructor.
        containerRegistry.Register<Window, DiscoveryWindow>("ShellWindow");
        containerRegistry.RegisterSingleton<ShellViewModel>();
        Utilities.Container = containerRegistry.GetContainer();
        // Debug output gets Debug and above. The file gets Information and above through its own
        // restriction. Files roll daily, or at 1 GiB (1073741824 bytes), and 31 are kept.
        Log.Logger = new LoggerConfiguration()
            .MinimumLevel.Debug()
            .WriteTo.Debug(outputTemplate: "{Message}{NewLine}")
            .WriteTo.File("logs/app-.log",
                restrictedToMinimumLevel: LogEventLevel.Information,
                outputTemplate: "{Message}{NewLine}",
                fileSizeLimitBytes: 1073741824L,
                rollingInterval: RollingInterval.Day,
                rollOnFileSizeLimit: true,
                retainedFileCountLimit: 31)
            .CreateLogger();
        // DiscoveryWindow's constructor asks for this ILogger, so it must be registered before
        // CreateShell resolves the window.
        containerRegistry.RegisterInstance<ILogger>(Log.Logger);
    }

    protected override Window CreateShell()
    {
        // The named registration maps to DiscoveryWindow, so the cast succeeds.
        ShellWindow = Container.Resolve<Window>("ShellWindow") as DiscoveryWindow;
        ShellWindow.Icon = BitmapFrame.Create(new Uri("Resources/app.ico", UriKind.RelativeOrAbsolute));
        ShellWindow.DataContext = Container.Resolve<ShellViewModel>();
        return ShellWindow;
    }

    protected override IModuleCatalog CreateModuleCatalog()
    {
        // Falls back to an empty catalog if the container yields null.
        var catalog = _moduleContainer.Resolve<IModuleCatalog>();
        if (catalog == null)
        {
            catalog = new ModuleCatalog();
        }
        return catalog;
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
