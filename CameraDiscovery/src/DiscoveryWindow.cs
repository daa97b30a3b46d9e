using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using FenleRel;
using Valvobex.Cronos.Windows.Shell.Dialogs;
using Valvobex.Cronos.Windows.Shell.Infrastructure.Events;
using Prism.Events;
using Prism.Navigation.Regions;
using SelraTra.Common.Camera;
using SelraTra.Common.Camera.Enums;
using SelraTra.Module.FireCamConfigurator;
using SelraTra.Module.FireCamConfigurator.Helpers;
using SelraTra.Module.FireCamConfigurator.ViewModels.CameraConfiguration;
using SelraTra.Module.FireCamConfigurator.Views;
using SelraTra.Module.FireCamConfigurator.Views.CameraConfiguration;
using Unity;

namespace CameraDiscovery
{
    /// <summary>
    /// Shell window for the Cameras Configuration tool.
    /// </summary>
    public sealed partial class DiscoveryWindow : BaseWindow
    {
        /// <summary>
        ///  A delay before actually showing the spinner. If the camera connects before the spinner is shown,
        ///  the spinner times out and we never see it. That looks like a bug, so we show the spinner after a delay.
        /// </summary>
        private static readonly int ShowSpinnerDelaySeconds = 5;

        /// <summary>
        ///  How long to spin for, after showing the spinner.
        /// </summary>
        private static readonly int SpinnerTimeoutMilliseconds = 5_000;

        private IUnityContainer _container;
        private IRegionManager _regionManager;
        private GenericDialogService _genericDialogService;
        private ProductInformationView _initialView;
        private CameraConfigurationView _cameraConfigurationView;
        private UnableToConnectToCameraView _unableToConnectToCameraView;

        [Dependency]
        public IUnityContainer Container
        {
            get => _container;
            set => _container = value;
        }

        [Dependency]
        public IRegionManager RegionManager
        {
            get => _regionManager;
            set => _regionManager = value;
        }

        [Dependency]
        public GenericDialogService DialogService
        {
            get => _genericDialogService;
            set => _genericDialogService = value;
        }

        [Dependency]
        public ProductInformationView ProductInfoView
        {
            get => _initialView;
            set => _initialView = value;
        }

        [Dependency]
        public CameraConfigurationView CameraConfigurationView
        {
            get => _cameraConfigurationView;
            set => _cameraConfigurationView = value;
        }

        [Dependency]
        public UnableToConnectToCameraView UnableToConnectView
        {
            get => _unableToConnectToCameraView;
            set => _unableToConnectToCameraView = value;
        }

        private readonly IEventAggregator _eventAggregator;
        private readonly Storyboard _hideSpinnerAnimation;
        private readonly Storyboard _showSpinnerAnimation;

        private CancellationTokenSource? _spinnerCancellationTokenSource;

        private FenleRel.Live.Discovery? _discovery;

        private readonly Serilog.ILogger _serilog;

        /// <summary>
        /// The device being connected behind the spinner, then configured; null on the product
        /// information page. Allows us to double check that the camera we search for is still
        /// there when we try to connect, and to notice when the configured camera is lost.
        /// </summary>
        private SelraTra.Common.Camera.Device? _currentDevice;

        /// <summary>
        /// Runs once the window is loaded, so the region and the spinner exist before any discovery
        /// event can arrive. Handlers are attached before Scan so that no early CameraFound is
        /// missed.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            _discovery = new FenleRel.Live.Discovery();
            _discovery.CameraFound += Discovery_CameraFound;
            _discovery.CameraLost += Discovery_CameraLost;
            _discovery.DiscoveryFinished += Discovery_DiscoveryFinished;
            _discovery.DiscoveryError += Discovery_DiscoveryError;

            // Discovery_CameraFound only acts while this view is in the main region, so it has to
            // be added before scanning starts.
            RegionManager.Regions[FireModule.MainRegion].Add(ProductInfoView, nameof(ProductInformationView));

            Activate();

            _eventAggregator.GetEvent<ApplicationStartedEvent>().Publish(null);

            // Scanning is the last step, after the handlers, the initial view and the startup
            // event are all in place.
            _discovery.Scan(CommunicationInterface.USB);
        }

        /// <summary>
        /// The XAML-only constructor. The public constructor chains to it so the spinner
        /// storyboards are looked up after InitializeComponent has built the resources.
        /// </summary>
        private DiscoveryWindow()
        {
            InitializeComponent();
            _showSpinnerAnimation = (Storyboard)FindResource("ShowSpinner");
            _hideSpinnerAnimation = (Storyboard)FindResource("HideSpinner");
            Language = XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag);
        }

        // We can't easily connect into IContainerRegistry from this class. It's intended to be registered
        // as a singleton, but we avoid that and register a transient instead using this public constructor.
        public DiscoveryWindow(IEventAggregator eventAggregator, Serilog.ILogger logger) 
            : this()
        {
            _eventAggregator = eventAggregator;
            _serilog = logger;

            // The handler is subscribed here, so every resolved instance of this window reacts to
            // the disconnect event.
            _eventAggregator.GetEvent<CameraDisconnectedEvent>().Subscribe(CameraDisconnected);

            _serilog.Information("Window (the app's main window) starting");
        }

        /// <summary>
        /// Handle the CameraFound event, called when the camera is connected over USB.
        ///
        /// This event is async, because this app uses <see cref="CameraConfigurationView.ShowSpinner"/> which also
        /// must be awaited. If we don't await until it finishes, then we're in a race going back to the
        /// product information page.
        ///
        /// The likely race is between the spinner timing out, which takes us back to the product information page, and reconnecting to
        /// the camera and disconnecting suddenly.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The camera found.</param>
        private async void Discovery_CameraFound(object? sender, CameraFoundEventArgs e)
        {
            _serilog.Information($"Discovery_CameraFound with display name {e.Camera.DisplayName} and identity {e.Camera.Identity.DeviceId()}");

            // Cameras found after leaving the product information page are ignored, so a second
            // camera cannot replace the one being configured.
            if (!RegionManager.Regions[FireModule.MainRegion].Views.Contains(ProductInfoView))
            {
                _serilog.Information("Already past initial view; doing nothing");
                return;
            }

            // Only one connection attempt runs at a time. The field is cleared on every exit path
            // below and in CameraDisconnected.
            if (_currentDevice is not null)
            {
                _serilog.Information("Already connecting to a camera, ignoring this camera");
                return;
            }

            // Runs on the UI thread because it touches BusySpinner and the regions. The outer
            // await only waits for the lambda to start, not for its inner awaits to finish.
            await Application.Current.Dispatcher.InvokeAsync(async () =>
            {
                // Two cameras found close together can both pass the check above; the UI thread
                // takes them one at a time, so only the first sets the field.
                if (_currentDevice is not null)
                {
                    _serilog.Information("Already connecting to a camera, ignoring this camera");
                    return;
                }

                BusySpinner.Visibility = Visibility.Visible;
                _currentDevice = new SelraTra.Common.Camera.Device(e.Camera);
                _spinnerCancellationTokenSource = new CancellationTokenSource();

                // If the camera was found and then disconnected quickly, then
                // we cancel the spinner.
                var connected = await Task.Run(() => CameraConfigurationView.ShowSpinner(ShowSpinnerDelaySeconds, SpinnerTimeoutMilliseconds, _spinnerCancellationTokenSource.Token));
                // Cleared after disposal, on the UI thread where Discovery_CameraLost cancels it, so
                // a source that has already been disposed is never cancelled.
                _spinnerCancellationTokenSource.Dispose();
                _spinnerCancellationTokenSource = null;

                // False covers both a timeout and a cancellation from Discovery_CameraLost. The
                // dialog is modal, so the spinner stays visible until it closes.
                if (!connected)
                {
                    DialogService
                        .Create("Unable to connect", UnableToConnectView,
                            false, false, true, false,
                            360, 200)
                        .ShowDialog();

                    BusySpinner.Visibility = Visibility.Hidden;
                    _currentDevice = null;
                    return;
                }

                // Models outside KSeriesModels return null. The attempt is then dropped silently
                // and the product information page stays.
                var viewModel = ResolveViewModel(_currentDevice);
                if (viewModel is null)
                {
                    BusySpinner.Visibility = Visibility.Hidden;
                    _currentDevice = null;
                    return;
                }

                CameraConfigurationView.DataContext = viewModel;

                // The product view is removed before the configuration view is added, so the check
                // in Discovery_CameraFound ignores any later cameras.
                RegionManager.Regions[FireModule.MainRegion].Remove(ProductInfoView);
                RegionManager.Regions[FireModule.MainRegion].Add(CameraConfigurationView, nameof(CameraConfigurationView));

                BusySpinner.Visibility = Visibility.Hidden;
            });
        }

        private IFireCameraConfigurationViewModel? ResolveViewModel(Device device)
        {
            // The model is checked against the KSeriesModels enum. Any undefined value counts as
            // unsupported.
            if (!Enum.IsDefined(typeof(KSeriesModels), device.Model))
            {
                _serilog.Warning($"Could not find a camera configuration view model for type {device.Model}");
                return null;
            }

            // A fresh view model is resolved for each connection, and the device is set before it
            // is bound to the view.
            var viewModel = Container.Resolve<FireCameraConfigurationViewModel>();
            viewModel.Device = device;
            return viewModel;
        }

        private void Discovery_CameraLost(object? sender, CameraLostEventArgs e)
        {
            _serilog.Information($"We lost camera {e.Identity.DeviceId()}");

            // With no attempt in progress and no connected camera, a lost camera needs no action.
            if (_currentDevice is null)
            {
                return;
            }

            // A loss of any other camera leaves the current attempt or session alone.
            if (e.Identity.DeviceId() != _currentDevice.Id)
            {
                _serilog.Information($"The lost ID doesn't match the current non-null device ({_currentDevice.Id})");
                return;
            }

            // Since we cancel the spinner, and the spinner is what awaits an event
            // which would fire if the camera were connected but by luck didn't,
            // there's no further handling of this. The UI thread cancels it, the thread that
            // also disposes it.
            Application.Current.Dispatcher.Invoke(() => _spinnerCancellationTokenSource?.Cancel());

            // Switches to the UI thread because discovery events may arrive on another thread.
            // When only the spinner was showing, CameraDisconnected returns early.
            Application.Current.Dispatcher.Invoke(CameraDisconnected);
        }

        /// <summary>
        /// Transition from the camera configuration page to the product information page.
        ///
        /// Also called when this app publishes a camera disconnect event.
        /// </summary>
        private void CameraDisconnected()
        {
            // Returns early unless the configuration view is in the main region, so repeated or
            // spinner-stage calls do nothing.
            if (RegionManager.Regions[FireModule.MainRegion]
                    .GetView(nameof(CameraConfigurationView))
                is not CameraConfigurationView foundView)
            {
                _serilog.Information("We were not on the camera configuration view");
                return;
            }

            if (foundView.DataContext is FireCameraConfigurationViewModel viewModel)
            {
                viewModel.CloseConfigurationProgressDialog(true);
            }
            // Removing and then re-adding the tab item puts it back in ProductTabRegion under the
            // ProductInformationView name.
            var userInterfaceTabItem = Container.Resolve<UserInterfaceTabItem>();
            RegionManager.Regions[FireModule.ProductTabRegion]
                .Remove(userInterfaceTabItem);
            RegionManager.Regions[FireModule.ProductTabRegion].Add(userInterfaceTabItem, nameof(ProductInformationView));

            // This prevents the spinner from interrupting the product information page
            // after the user connects the camera, goes to the camera configuration page, then
            // disconnects.
            _currentDevice = null;

            // This removes the binding between the old camera and the view that uses it.
            // This view happens to be a singleton, so without this, we'd have multiple event
            // subscriptions for CameraFound.
            foundView.DataContext = null;
            // The configuration view is removed before the product view is re-added, which
            // re-enables the check in Discovery_CameraFound.
            RegionManager.Regions[FireModule.MainRegion].Remove(foundView);
            RegionManager.Regions[FireModule.MainRegion].Add(ProductInfoView, nameof(ProductInformationView));
        }

        private void Discovery_DiscoveryFinished(object? sender, DiscoveryFinishedEventArgs e)
        {
            _serilog.Warning("Discovery finished fired with no discovery in progress");
        }

        private void Discovery_DiscoveryError(object? sender, DiscoveryErrorEventArgs e)
        {
            _serilog.Warning($"Saw a discovery error on {e.CommunicationInterface}: {e.Error.GetErrorMessage()}");
        }

    }
}
