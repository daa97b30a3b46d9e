/*
 * Prism module that, when constructed, adds its localized string assembly and merges its image and
 * shared resource dictionaries into the application resources. Prism calls RegisterTypes before
 * OnInitialized. RegisterTypes makes the progress and dialog view models transient, and makes each
 * view plus the file and dialog services a singleton in the injected Unity container.
 * OnInitialized adds two tab views to the configuration tab control region and binds the progress
 * view to a progress view model. Because the views are singletons, any view resolved later from
 * this container is the same instance that was set up here.
 */
using Prism.Modularity;
using Prism.Ioc;
using Valvobex.Cronos.Windows.Shell.Infrastructure;
using Unity;
using System.Windows;
using Prism.Navigation.Regions;

namespace SelraTra.Module.FireCamConfigurator
{
    [Module(ModuleName = "FireModule")] // Register with prism provided Module attribute
    public class FireModule : IModule
    {
        // Region names: the main window's content and the product page's tabs
        public const string MainRegion = "MainRegion";
        public const string ProductTabRegion = "ProductTabRegion";

        // Dependency injected objects to be passed on
        [Dependency]
        public IUnityContainer Container { get; set; }

        [Dependency]
        public IRegionManager RegionManager { get; set; }

        public FireModule()
        {
            // This is the module's own assembly, which holds the resource dictionaries that the
            // next lines load.
            System.Reflection.Assembly? localizationAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            // Inserting at index 1 keeps the existing first entry ahead of the string assembly,
            // and the collection must already hold at least one assembly, or the insert fails.
            Valvobex.Cronos.Windows.Shell.Infrastructure.Localization.LocalizeDictionary.ResourceAssemblies.Insert(1, System.Reflection.Assembly.GetAssembly(typeof(Localization.Live_GUIStrings))!);
            // The image dictionary is loaded through the assembly object, while the shared
            // dictionary below is loaded through the assembly's full name.
            Application.Current.Resources.MergedDictionaries.Add(SharedResources.GetImageResourceDictionary(localizationAssembly, "/FireCamConfigurator;component/Resources/ModuleImageResources.xaml"));
            Application.Current.Resources.MergedDictionaries.Add(SharedResources.GetResourceDictionary(localizationAssembly.FullName!, "/FireCamConfigurator;component/Resources/SharedResources.xaml"));
        }   

        // IModule impl
        public void OnInitialized(IContainerProvider containerProvider)
        {
            // Register tabs to region
            RegionManager.RegisterViewWithRegion<Views.GeneralSettingsTabItem>("CameraConfigurationTabControl");
            // Both tabs go into the same region and are registered in this order.
            RegionManager.RegisterViewWithRegion<Views.UserInterfaceTabItem>("CameraConfigurationTabControl");

            // Get progress view from container
            Views.ConfigurationProgressView configurationProgressView = Container.Resolve<Views.ConfigurationProgressView>();

            // Get progress view model from container
            ViewModels.CameraConfiguration.ConfigurationProgressViewModel configurationProgressViewModel = Container.Resolve<ViewModels.CameraConfiguration.ConfigurationProgressViewModel>();

            // The view is a singleton, so this DataContext stays on the one shared instance, while
            // the view model is transient and is created new by the resolve above.
            configurationProgressView.DataContext = configurationProgressViewModel;
        }

        // Register general types with the injection container
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // Transient dependencies
            Container.RegisterType<Valvobex.Cronos.Windows.Shell.Dialogs.GenericDialogViewModel, Valvobex.Cronos.Windows.Shell.Dialogs.GenericDialogViewModel>();
            Container.RegisterType<ViewModels.CameraConfiguration.ConfigurationProgressViewModel>();

            //Singletons
            Container.RegisterSingleton<Views.GeneralSettingsTabItem>();
            Container.RegisterSingleton<Views.UserInterfaceTabItem>();
            Container.RegisterSingleton<Views.CameraConfigurationView>();
            Container.RegisterSingleton<Views.CameraConfiguration.ProductInformationView>();
            Container.RegisterSingleton<Views.RestoreFactoryDefaultsConfirmationView>();
            Container.RegisterSingleton<Views.ApplySettingsConfirmationView>();
            Container.RegisterSingleton<Views.ConfigurationProgressView>();
            Container.RegisterSingleton<Views.UploadFailedView>();
            Container.RegisterSingleton<Views.UnableToConnectToCameraView>();
            Container.RegisterSingleton<Helpers.IOpenFileService, Helpers.OpenFileService>();
            Container.RegisterSingleton<Valvobex.Cronos.Windows.Shell.Dialogs.GenericDialogService>();
        }
    }
}
