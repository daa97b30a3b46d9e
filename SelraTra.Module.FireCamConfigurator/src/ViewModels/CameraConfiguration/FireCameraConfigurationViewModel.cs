/*
 * Presents a connected fire camera's configuration for the UI and sends the user's changes back to
 * the camera through Device.RemoteControl. Assigning Device triggers this object's own
 * PropertyChanged handler, which reads the trigger behaviour, temperature unit, indicator, camera
 * modes and boot logo from the camera. Most user choices arrive as argument arrays in
 * ExecuteSettings, which stores one closure per SettingType in _pendingSettings. Nothing is
 * written until ApplySettings is confirmed; it runs every stored closure, clears the queue and may
 * reboot. Clock synchronization and factory reset act at once. Boot logo import and export
 * progress flows from BootLogoSettingsViewModel into the splash properties and a ProgressBarEvent.
 */
using FenleRel.Internal.ACSWrappers;
using FenleRel.Live.FireCamera;
using FireCamera = FenleRel.Live.FireCamera.FireCamera;
using Valvobex.Cronos.Windows.Shell.Dialogs;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Serilog;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using System.Collections.Generic;
using Unity;
using SelraTra.Common.Camera;
using SelraTra.Common.Camera.Enums;
using SelraTra.Common.Camera.Helpers;
using Valvobex.Cronos.Windows.Shell.Infrastructure.Events;
using SelraTra.Module.FireCamConfigurator.Enums;
using SelraTra.Module.FireCamConfigurator.Views;
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Diagnostics;
using Brushes = System.Windows.Media.Brushes;
using Point = System.Windows.Point;
using System.Windows.Media.Imaging;
using SelraTra.Module.FireCamConfigurator.Helpers;
using static SelraTra.Module.FireCamConfigurator.ViewModels.CameraConfiguration.BootLogoSettingsViewModel;
using System.Windows.Threading;

namespace SelraTra.Module.FireCamConfigurator.ViewModels.CameraConfiguration
{
    public partial class FireCameraConfigurationViewModel : BindableBase, IFireCameraConfigurationViewModel
    {
        /// <summary>
        /// Assigning a different Device reinitializes everything through
        /// ConfigurationDevicePropertyChanged. Prism's SetProperty raises PropertyChanged only when
        /// the new value differs, so reassigning the same instance does nothing.
        /// </summary>
        private Device _device;
        public Device Device
        {
            get { return _device; }
            set { SetProperty(ref _device, value); }
        }

        private ImageSource _cameraImage;
        public ImageSource CameraImage
        {
            get { return _cameraImage; }
            // The setter raises no change notification, so a binding sees a new image only when it
            // reads the property again.
            private set
            {
                _cameraImage = value;
            }
        }

        /// <summary>
        /// Compares against K100's description text, so this is false only when Model equals that
        /// text.
        /// </summary>
        public bool IsSynchronizeRegionalSettingsAvailable
        {
            get { return Device.Model != KSeriesModels.K100.GetDescription(); }
        }

        /// <summary>
        /// True only for a K45 previewing Nfpa (its AreaScan) whose ConfKitVersion parses as an
        /// invariant-culture number of at least 3.4. For example, "3.5" qualifies, while "3.3" and
        /// text that does not parse do not.
        /// </summary>
        public bool IsNFPA2021Available => Device.Model.Equals(KSeriesModels.K45.ToString())
                && PreviewCameraModeViewModel.Mode == FireCamera.Mode.Nfpa
                && double.TryParse(Device.ConfKitVersion, NumberStyles.Float, CultureInfo.InvariantCulture, out var confKitVersion) && confKitVersion >= 3.4;

        private readonly DelegateCommand _disconnectCommand;
        public DelegateCommand DisconnectCommand
        {
            get { return _disconnectCommand; }
        }

        /// <summary>
        /// Rebuilt from scratch by InitializeCameraModes on each Device change and iterated by
        /// InitializeAvailableRange and ResourceFilesChanged.
        /// </summary>
        private List<FireCameraModeViewModel> _supportedCameraModes;
        public List<FireCameraModeViewModel> SupportedCameraModes
        {
            get { return _supportedCameraModes; }
            set { SetProperty(ref _supportedCameraModes, value); }
        }

        /// <summary>
        /// Builds a new filtered list on each read. A change to a mode's IsActive reaches the UI
        /// only when this property is raised, as the SupportedCameraMode case and
        /// ResourceFilesChanged do.
        /// </summary>
        public List<FireCameraModeViewModel> ActiveCameraModes
        {
            get { return SupportedCameraModes.Where(x => x.IsActive).ToList(); }
        }

        /// <summary>
        /// Set from the camera's current UI mode at load, and at once, before any apply, by the
        /// ActiveCameraMode setting.
        /// </summary>
        private FireCameraModeViewModel _activeCameraMode;
        public FireCameraModeViewModel ActiveCameraMode
        {
            get { return _activeCameraMode; }
            set { SetProperty(ref _activeCameraMode, value); }
        }

        /// <summary>
        /// The dependent properties are computed getters with no backing field, so each must be
        /// raised here for bound views to re-read it.
        /// </summary>
        protected FireCameraModeViewModel _previewCameraModeViewModel;
        public FireCameraModeViewModel PreviewCameraModeViewModel
        {
            get { return _previewCameraModeViewModel; }
            set
            {
                SetProperty(ref _previewCameraModeViewModel, value);
                RaisePropertyChanged(nameof(CameraModeImage));
                RaisePropertyChanged(nameof(CameraModeDescription));
                RaisePropertyChanged(nameof(IsNFPA2021Available));
                RaisePropertyChanged(nameof(IsTemperatureUnitAvailable));
                RaisePropertyChanged(nameof(IsThermalIndicationAvailable));
            }
        }

        public string CameraModeDescription
        {
            // Empty when no mode is previewed yet.
            get { return PreviewCameraModeViewModel?.Description ?? string.Empty; }
        }

        public BitmapSource CameraModeImage
        {
            get
            {
                if (PreviewCameraModeViewModel is null)
                {
                    return null;
                }
                // An unlisted model leaves folderPath null, so the resource name then begins with
                // the backslash.
                string folderPath = null;
                if (Device.Model.Equals(KSeriesModels.K100.ToString()))
                {
                    folderPath = Family.OEB.GetDescription();
                }
                if (Device.Model.Equals(KSeriesModels.K55.ToString()) || Device.Model.Equals(KSeriesModels.K85.ToString()))
                {
                    folderPath = Family.IS.GetDescription();
                }
                if (Device.Model.Equals(KSeriesModels.K65.ToString()) || Device.Model.Equals(KSeriesModels.K130.ToString()) || Device.Model.Equals(KSeriesModels.K45.ToString()))
                {
                    folderPath = Family.Ex.GetDescription();
                }
                string modeName = FireCameraModeViewModel.ModeName[PreviewCameraModeViewModel.Mode];
                // Fahrenheit whenever IsCelsiusUnit is false. The indicator falls back to
                // TemperatureBar when neither DigitalReadout nor ReferenceBar is selected.
                var temperatureUnit = IsCelsiusUnit ? TemperatureUnit.Celsius : TemperatureUnit.Fahrenheit;
                var temperatureIndicator = IsDigitalReadoutSelected ? FireCamera.TemperatureIndicator.DigitalReadout : (IsReferenceBarSelected ? FireCamera.TemperatureIndicator.ReferenceBar : FireCamera.TemperatureIndicator.TemperatureBar);
                // For a K45 in NfpaBw the mode name is replaced before the unit and indicator are
                // appended.
                if (Device.Model.Equals(KSeriesModels.K45.ToString()) && PreviewCameraModeViewModel.Mode == FireCamera.Mode.NfpaBw)
                {
                    modeName = "Temperature Highlighter";
                }
                // The embedded resource name is "<family folder>\<mode name> - <unit>". Every
                // model except K100 adds " - <indicator>". For example, a Celsius digital readout
                // on a K55 gives "<IS folder>\<mode> - Celsius - DigitalReadout".
                var imageFileName = $@"{folderPath}\{modeName} - {temperatureUnit}";
                imageFileName += Device.Model != KSeriesModels.K100.ToString() ? $" - {temperatureIndicator}" : string.Empty;
                // The NFPA 2021 case discards the unit and indicator parts and uses a single image
                // for the family.
                if (IsNFPA2021Available)
                {
                    imageFileName = @$"{folderPath}\General Mode";
                }
                return BitmapExtensions.FromBinaryEmbeddedResource(imageFileName);
            }
        }

        /// <summary>
        /// Hidden for K100 and whenever the NFPA 2021 image is shown, since that image ignores the
        /// unit.
        /// </summary>
        public bool IsTemperatureUnitAvailable
        {
            get { return Device.Model != KSeriesModels.K100.GetDescription() && !IsNFPA2021Available; }
        }

        /// <summary>
        /// The preview image and the queued unit both derive from IsCelsiusUnit alone, so false
        /// always means Fahrenheit there.
        /// </summary>
        private bool _isCelsiusUnit;
        public bool IsCelsiusUnit
        {
            get { return _isCelsiusUnit; }
            set { SetProperty(ref _isCelsiusUnit, value); }
        }

        private bool _isFahrenheitUnit;
        public bool IsFahrenheitUnit
        {
            get { return _isFahrenheitUnit; }
            set { SetProperty(ref _isFahrenheitUnit, value); }
        }

        public bool IsThermalIndicationAvailable
        {
            // Same rule as IsTemperatureUnitAvailable, because the NFPA 2021 image also ignores
            // the indicator.
            get { return Device.Model != KSeriesModels.K100.GetDescription() && !IsNFPA2021Available; }
        }

        /// <summary>
        /// The three indicator flags are set together by SetThermalIndication and read when the
        /// ThermalIndication setting is applied.
        /// </summary>
        private bool _isDigitalReadoutSelected;
        public bool IsDigitalReadoutSelected
        {
            get { return _isDigitalReadoutSelected; }
            set { SetProperty(ref _isDigitalReadoutSelected, value); }
        }

        private bool _isReferenceBarSelected;
        public bool IsReferenceBarSelected
        {
            get { return _isReferenceBarSelected; }
            set { SetProperty(ref _isReferenceBarSelected, value); }
        }

        private bool _isTemperatureBarSelected;
        public bool IsTemperatureBarSelected
        {
            get { return _isTemperatureBarSelected; }
            set { SetProperty(ref _isTemperatureBarSelected, value); }
        }

        /// <summary>
        /// Virtual, so a derived view model can change how the value is stored or announced.
        /// </summary>
        protected FireCamera.TriggerBehaviour _triggerBehaviour;
        public virtual FireCamera.TriggerBehaviour TriggerBehaviour
        {
            get { return _triggerBehaviour; }
            set { SetProperty(ref _triggerBehaviour, value); }
        }

        private List<TriggerBehaviorViewModel> _triggerBehaviors;
        public List<TriggerBehaviorViewModel> TriggerBehaviors
        {
            get { return _triggerBehaviors; }
            private set { _triggerBehaviors = value; }
        }

        public bool IsTriggerBehaviourSupported
        {
            // Depends on InitializeTriggerBehaviours having filled TriggerBehaviors.
            get { return TriggerBehaviors.Any(); }
        }

        private bool _isAutoRangeEnabled;
        public bool IsAutoRangeEnabled
        {
            get { return _isAutoRangeEnabled; }
            // No change notification is raised; the value is set from the range source mode during
            // InitializeCameraModes.
            set { _isAutoRangeEnabled = value; }
        }

        private BootLogoSettingsViewModel _bootLogoSettingsViewModel;
        public BootLogoSettingsViewModel BootLogoSettingsViewModel
        {
            get { return _bootLogoSettingsViewModel; }
            private set { _bootLogoSettingsViewModel = value; }
        }

        private readonly DelegateCommand<object> _selectBootImageCommand;
        public DelegateCommand<object> SelectBootImageCommand
        {
            get { return _selectBootImageCommand; }
        }

        private readonly DelegateCommand<object> _triggerBehaviorsSelectedItemChangedCommand;
        public DelegateCommand<object> TriggerBehaviorsSelectedItemChangedCommand
        {
            get { return _triggerBehaviorsSelectedItemChangedCommand; }
        }

        private readonly DelegateCommand<object> _cameraModesSelectedItemChangedCommand;
        public DelegateCommand<object> CameraModesSelectedItemChangedCommand
        {
            get { return _cameraModesSelectedItemChangedCommand; }
        }

        /// <summary>
        /// The splash properties below are written by BootLogoSettingsChanged and SelectBootImage
        /// to show boot logo state.
        /// </summary>
        private string _splashProgressMessage;
        public string SplashProgressMessage
        {
            get { return _splashProgressMessage; }
            private set { SetProperty(ref _splashProgressMessage, value); }
        }

        private string _splashProgressIcon;
        public string SplashProgressIcon
        {
            get { return _splashProgressIcon; }
            private set { SetProperty(ref _splashProgressIcon, value); }
        }

        public string InfoIcon
        {
            get { return "InfoCircleIcon"; }
        }

        private OperationStatus _splashOperation;
        public OperationStatus SplashOperation
        {
            get { return _splashOperation; }
            private set { SetProperty(ref _splashOperation, value); }
        }

        private BitmapSource _splashBitmapSource;
        public BitmapSource SplashBitmapSource
        {
            get { return _splashBitmapSource; }
            private set { SetProperty(ref _splashBitmapSource, value); }
        }

        /// <summary>
        /// Holds at most one action per SettingType, so a later request of the same type replaces
        /// the earlier one and only the latest choice is sent. Its count drives CanExecuteSettings.
        /// </summary>
        private readonly Dictionary<SettingType, Action> _pendingSettings = new Dictionary<SettingType, Action>();

        #region Commands
        private readonly DelegateCommand<object> _applySettingsCommand;
        public DelegateCommand<object> ApplySettingsCommand
        {
            get { return _applySettingsCommand; }
        }

        private readonly DelegateCommand _executeSettingsCommand;
        public DelegateCommand ExecuteSettingsCommand
        {
            get { return _executeSettingsCommand; }
        }
        #endregion

        #region Service Properties
        /// <summary>
        /// Unity fills these after construction, so they are used only by command handlers, never
        /// by the constructor.
        /// </summary>
        [Dependency] public GenericDialogService GenericDialogService { get; set; }
        [Dependency] public IOpenFileService OpenFileService { get; set; }
        [Dependency] public RestoreFactoryDefaultsConfirmationView RestoreFactoryDefaultsConfirmationView { get; set; }
        [Dependency] public ApplySettingsConfirmationView ApplySettingsConfirmationView { get; set; }
        [Dependency] public ConfigurationProgressView ConfigurationProgressView { get; set; }
        [Dependency] public UploadFailedView UploadFailedView { get; set; }
        #endregion

        /// <summary>
        /// Set only when ApplySettings finds an export running; closed from
        /// CloseConfigurationProgressDialog.
        /// </summary>
        private GenericDialog _configurationProgressDialog;
        /// <summary>
        /// Set by CloseConfigurationProgressDialog and read by ApplySettings after its progress
        /// dialog returns, to skip the reboot after a failed export.
        /// </summary>
        private bool _exportFailed;

        protected readonly ILogger _logger;
        protected readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// The command names cross over: ApplySettingsCommand queues through ExecuteSettings, while
        /// ExecuteSettingsCommand runs ApplySettings and is enabled only while something is queued.
        /// The handler on its own PropertyChanged is what turns a Device assignment into a full
        /// load from the camera.
        /// </summary>
        public FireCameraConfigurationViewModel(IEventAggregator eventAggregator, ILogger logger)
        {
            _eventAggregator = eventAggregator;
            _logger = logger;
            _disconnectCommand = new DelegateCommand(DisconnectCamera);
            _triggerBehaviorsSelectedItemChangedCommand = new DelegateCommand<object>(TriggerBehaviorSelectedItemChanged);
            _cameraModesSelectedItemChangedCommand = new DelegateCommand<object>(CameraModeSelectedItemChanged);
            _applySettingsCommand = new DelegateCommand<object>(ExecuteSettings);
            _selectBootImageCommand = new DelegateCommand<object>(SelectBootImage).ObservesCanExecute(() => BootLogoSettingsViewModel.IsBrowseEnabled);
            _executeSettingsCommand = new DelegateCommand(ApplySettings, CanExecuteSettings);
            PropertyChanged += ConfigurationDevicePropertyChanged;
            _logger.Information("Initializing: FireCameraConfigurationViewModel");
            _eventAggregator.GetEvent<LanguageChangedEvent>().Subscribe(ResourceFilesChanged);
        }

        /// <summary>
        /// Unit and indicator are read before the camera modes because InitializeCameraModes
        /// previews a mode, which raises CameraModeImage, and that image is built from those flags.
        /// The boot logo import starts last and is not awaited.
        /// </summary>
        private void ConfigurationDevicePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(Device))
            {
                return;
            }
            SetCameraImage();
            InitializeTriggerBehaviours();
            SetTemperatureUnit();
            SetThermalIndication();
            InitializeCameraModes();
            InitializeBootImageSettings();
        }

        private void SetCameraImage()
        {
            // Any model other than K100 gets the K45 image within the device's infrared family.
            CameraImage = DeviceImageHelper.GetDeviceImage
            (
                $"{Device.Infrared.Family}",
                Device.Model == KSeriesModels.K100.GetDescription() ? KSeriesModels.K100.GetDescription() : KSeriesModels.K45.GetDescription(),
                "Large"
            );
        }

        public virtual void InitializeTriggerBehaviours()
        {
            // NotAvailable is never offered. An empty list makes IsTriggerBehaviourSupported false.
            TriggerBehaviors = Device.RemoteControl.FireCameraControl.GetAvailableTriggerBehaviours()
                .Where(x => x != FireCamera.TriggerBehaviour.NotAvailable)
                .Select(x => new TriggerBehaviorViewModel(x))
                .ToList();
            // Read separately from the list, so the current value is kept even when it is one the
            // list filters out, such as NotAvailable.
            TriggerBehaviour = Device.RemoteControl.FireCameraControl.GetTriggerBehaviour();
        }

        private void SetTemperatureUnit()
        {
            // If the camera reports neither unit, both flags stay false and the preview image
            // shows Fahrenheit.
            TemperatureUnit temperatureUnit = Device.RemoteControl.FireCameraControl.GetUITemperatureUnit();
            IsCelsiusUnit = temperatureUnit == TemperatureUnit.Celsius;
            IsFahrenheitUnit = temperatureUnit == TemperatureUnit.Fahrenheit;
        }

        private void SetThermalIndication()
        {
            // If the indicator matches none of the three, all flags are false and the preview
            // image falls back to TemperatureBar.
            FireCamera.TemperatureIndicator thermalIndication = Device.RemoteControl.FireCameraControl.GetTemperatureIndicator();
            IsDigitalReadoutSelected = thermalIndication == FireCamera.TemperatureIndicator.DigitalReadout;
            IsReferenceBarSelected = thermalIndication == FireCamera.TemperatureIndicator.ReferenceBar;
            IsTemperatureBarSelected = thermalIndication == FireCamera.TemperatureIndicator.TemperatureBar;
        }

        private void InitializeCameraModes()
        {
            SupportedCameraModes = new List<FireCameraModeViewModel>();
            // Modes are taken in enum order and kept only where the camera reports their control
            // as available.
            foreach (FireCamera.Mode mode in Enum.GetValues<FireCamera.Mode>().Where(x => IsModeSupported(x)))
            {
                SupportedCameraModes.Add(new FireCameraModeViewModel(Device, mode));
            }
            // Single throws unless exactly one supported mode matches the camera's current UI
            // mode. That mode is then previewed.
            ActiveCameraMode = SupportedCameraModes.Single(IsModeControlActive);
            PreviewMode(ActiveCameraMode);
            // If the active mode offers at most one gain mode value, the range state comes from
            // NfpaBw (the K45's AreaExtended), and Single throws when that mode is not supported.
            var rangeSourceMode = ActiveCameraMode.AvailableGainModeValues.Count > 1 ? ActiveCameraMode : SupportedCameraModes.Single(x => x.Mode == FireCamera.Mode.NfpaBw);
            // This writes range limits to the camera during load, not only on apply.
            InitializeAvailableRange(rangeSourceMode.ActiveRange.isAutoRange);
            IsAutoRangeEnabled = rangeSourceMode.ActiveRange.isAutoRange;
            RaisePropertyChanged(nameof(CameraModeImage));
        }

        /// <summary>
        /// Only changes what is previewed; it neither changes ActiveCameraMode nor queues a
        /// setting.
        /// </summary>
        public void PreviewMode(FireCameraModeViewModel viewModel)
        {
            PreviewCameraModeViewModel = viewModel;
        }

        /// <summary>
        /// The caller does not wait for the import. Its progress arrives through
        /// BootLogoSettingsChanged, which is attached first so the earliest updates are not
        /// missed.
        /// </summary>
        private async void InitializeBootImageSettings()
        {
            BootLogoSettingsViewModel = new BootLogoSettingsViewModel(Device);
            BootLogoSettingsViewModel.PropertyChanged += BootLogoSettingsChanged;

            await BootLogoSettingsViewModel.ImportBootLogo();
        }

        /// <summary>
        /// Only ProgressPercent and Operation changes pass. Each one updates the percentage text,
        /// for example 40 gives "40%", and publishes the progress value to the shell.
        /// </summary>
        private void BootLogoSettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            if
            (
                !e.PropertyName.Equals(nameof(BootLogoSettingsViewModel.ProgressPercent))
                &&
                !e.PropertyName.Equals(nameof(BootLogoSettingsViewModel.Operation))
            )
            {
                return;
            }
            SplashProgressMessage = $"{BootLogoSettingsViewModel.ProgressPercent}%";
            SplashOperation = BootLogoSettingsViewModel.Operation;
            _eventAggregator.GetEvent<ProgressBarEvent>().Publish
            (
                new ProgressBarEventParameters
                {
                    ProgressValue = BootLogoSettingsViewModel.ProgressPercent
                }
            );
            switch (SplashOperation)
            {
                case OperationStatus.ImportStarted:
                    SplashProgressIcon = "ProcessingIcon";
                    break;
                case OperationStatus.ImportSuccess:
                    // Computed before decoding. A missing or zero-length logo file falls back to
                    // the default image with no icon. A file that has content but yields no bitmap
                    // falls back to the default image and shows FailedIcon.
                    bool noLogoFile = !File.Exists(ImportImagePath) || new FileInfo(ImportImagePath).Length == 0;
                    SplashProgressMessage = string.Empty;
                    SplashBitmapSource = BitmapExtensions.FromFile(ImportImagePath);
                    SplashProgressIcon = "SuccessIcon";
                    if (SplashBitmapSource is null)
                    {
                        SplashBitmapSource = BitmapExtensions.FromBinaryEmbeddedResource(DefaultBootImageResource);
                        SplashProgressIcon = noLogoFile ? string.Empty : "FailedIcon";
                    }
                    if (SplashProgressIcon == "FailedIcon")
                    {
                        // Only the local SplashOperation becomes ImportFailed;
                        // BootLogoSettingsViewModel.Operation keeps its own value.
                        SplashOperation = OperationStatus.ImportFailed;
                    }
                    break;
                case OperationStatus.ImportFailed:
                    SplashProgressMessage = string.Empty;
                    SplashProgressIcon = "FailedIcon";
                    SplashBitmapSource = BitmapExtensions.FromBinaryEmbeddedResource(DefaultBootImageResource);
                    break;
                case OperationStatus.ExportStarted:
                    SplashProgressIcon = "ExportIcon";
                    break;
                case OperationStatus.ExportSuccess:
                    SplashProgressMessage = string.Empty;
                    SplashProgressIcon = "SuccessIcon";
                    SplashBitmapSource = BitmapExtensions.FromFile(ExportImagePath);
                    // Success closes the progress dialog and starts a reboot; failure records the
                    // failure so ApplySettings skips its reboot.
                    CloseConfigurationProgressDialog(false);
                    break;
                case OperationStatus.ExportFailed:
                    SplashProgressMessage = string.Empty;
                    SplashProgressIcon = "FailedIcon";
                    CloseConfigurationProgressDialog(true);
                    break;
            }
            // Re-evaluates whether browsing for a new logo is allowed after each progress or
            // status update.
            _selectBootImageCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The dialog is closed through the application dispatcher, so this method can be called
        /// from any thread.
        /// </summary>
        public void CloseConfigurationProgressDialog(bool exportFailed = false)
        {
            _exportFailed = exportFailed;
            Application.Current.Dispatcher.Invoke(() =>
            {
                _configurationProgressDialog?.Close();
                if (!exportFailed)
                {
                    _logger.Information(ResultLog.BootLogoExportedSuccessfully);
                    // The reboot is started on the thread pool and not awaited, so closing the
                    // dialog does not wait for it.
                    Task.Run(() =>
                    {
                        Device.RemoteControl.System.RebootAsync();
                    });
                }
            });
        }

        /// <summary>
        /// Decodes the chosen file, saves it to the export path and shows it, then queues
        /// ExportBootLogo. Nothing reaches the camera until the user applies. A decode or save
        /// error is logged and nothing is queued.
        /// </summary>
        protected void SelectBootImage(object data)
        {
            bool bootImageSelected = OpenFileService.OpenFileDialog(BootLogoSettingsViewModel.ImageExtensions);
            if (!bootImageSelected)
            {
                return;
            }
            try
            {
                // The preview shows the new logo only once it is saved for export.
                var bootImage = BitmapExtensions.FromFile(OpenFileService.FileName);
                bootImage.SaveToFile(BootLogoSettingsViewModel.ExportImagePath);
                SplashBitmapSource = bootImage;
            }
            catch (Exception ex)
            {
                _logger.Error("Boot logo import unsuccessful: " + ex.StackTrace);
                return;
            }
            SplashProgressIcon = string.Empty;
            // ExportBootLogo takes exactly one array element, the type itself.
            this.ExecuteSettings(new object[] { SettingType.ExportBootLogo });
        }

        private void DisconnectCamera()
        {
            // Other modules learn of the disconnect from CameraDisconnectedEvent, which is
            // published after the camera link is closed.
            _logger.Information("Disconnecting Camera: " + Device.Id);
            Device.Camera.Disconnect();
            _eventAggregator.GetEvent<CameraDisconnectedEvent>().Publish();
        }
        private void TriggerBehaviorSelectedItemChanged(object data)
        {
            if (data is not TriggerBehaviorViewModel triggerBehavior)
            {
                _logger.Error("Trigger behaviour data is invalid");
                return;
            }
            // Builds the two-element array that ExecuteSettings expects for a setting with one
            // value.
            ExecuteSettings(new object[] { triggerBehavior.SettingType, triggerBehavior.TriggerBehavior });
        }

        private void CameraModeSelectedItemChanged(object data)
        {
            if (data is not FireCameraModeViewModel cameraMode)
            {
                _logger.Error("Camera mode data is invalid");
                return;
            }
            // Mode selection is queued only for K100; for other models the choice is ignored here.
            if (!cameraMode.Device.Model.Equals(KSeriesModels.K100.ToString()))
            {
                return;
            }
            ExecuteSettings(new object[] { cameraMode.SettingType, cameraMode.Mode });
        }

        /// <summary>
        /// args must be an object[] whose first element is a SettingType, followed by the values
        /// that type needs. For example, [TriggerBehaviour, value] has length 2 and passes, while
        /// [SupportedCameraMode, x] has length 2 and fails because that type needs 3.
        /// </summary>
        private async void ExecuteSettings(object args)
        {
            if (args is not object[] settings)
            {
                _logger.Error("Specified arguments are null or empty");
                return;
            }
            var type = (SettingType)settings[0];

            if (!(type switch
            {
                SettingType.SynchronizeRegionalSettings => 1,
                SettingType.SupportedCameraMode => 3,
                SettingType.ExportBootLogo => 1,
                _ => 2
            } == settings.Length))
            {
                _logger.Error($"{nameof(ExecuteSettings)} -> Incorrect number of arguments: {type}");
                return;
            }
            _logger.Information(nameof(ExecuteSettings) + " -> " + string.Join(", ", settings));

            switch (type)
            {
                case SettingType.SynchronizeRegionalSettings:
                    // Applied at once with the local clock, not queued, so it needs no apply step.
                    DateTime now = DateTime.Now;
                    OnCameraSettingsChanged(type, now);
                    Device.RemoteControl.System.SetTime(now);
                    break;
                case SettingType.TriggerBehaviour:
                    {
                    // The chosen behaviour is captured from settings[1] now and sent to the camera
                    // on apply.
                    _pendingSettings[type] = () =>
                    {
                        Device.RemoteControl.FireCameraControl.SetTriggerBehaviour((FireCamera.TriggerBehaviour)settings[1]);
                        _logger.Information(ActionLog.TriggerBehaviourChanged);
                    };
                    break;
                }
                case SettingType.TemperatureUnit:
                    {
                        _pendingSettings[type] = () =>
                        {
                            // The unit is read from IsCelsiusUnit when the setting is applied, not
                            // from settings[1], which only satisfies the count check. The image is
                            // raised now so the preview follows the bound flag at once.
                            Device.RemoteControl.FireCameraControl.SetUITemperatureUnit(IsCelsiusUnit ? TemperatureUnit.Celsius : TemperatureUnit.Fahrenheit);
                            _logger.Information(ActionLog.TemperatureUnitChanged);
                        };
                        RaisePropertyChanged(nameof(CameraModeImage));
                    };
                    break;
                case SettingType.ThermalIndication:
                    {
                        _pendingSettings[type] = () =>
                        {
                            // Flags are read at apply time. If more than one is set, each is sent
                            // in turn and DigitalReadout, sent last, wins.
                            if (IsReferenceBarSelected) SetThermalIndicationType(FireCamera.TemperatureIndicator.ReferenceBar);
                            if (IsTemperatureBarSelected) SetThermalIndicationType(FireCamera.TemperatureIndicator.TemperatureBar);
                            if (IsDigitalReadoutSelected) SetThermalIndicationType(FireCamera.TemperatureIndicator.DigitalReadout);
                        };
                        RaisePropertyChanged(nameof(CameraModeImage));
                        break;
                    }
                case SettingType.AvailableRange:
                    {
                    _pendingSettings[type] = () =>
                    {
                        // settings[1] must be a bool; on apply it rewrites every mode's range
                        // limits for that auto or manual choice.
                        InitializeAvailableRange((bool)settings[1]);
                        _logger.Information(ActionLog.AvailableRangeChanged + ((bool)settings[1] ? ActionLog.AutoRange : ActionLog.ManualRange));
                    };
                    break;
                }
                case SettingType.ActiveCameraMode:
                    {
                    // The local active mode changes at once, and Single throws if the mode is not
                    // supported; the camera's UI mode changes only on apply.
                    ActiveCameraMode = SupportedCameraModes.Single(x => x.Mode == (FireCamera.Mode)settings[1]);
                    _pendingSettings[type] = () =>
                    {
                        Device.RemoteControl.FireCameraControl.ChangeUIMode((FireCamera.Mode)settings[1]);
                        _logger.Information(ActionLog.ActiveCameraModeChanged);
                    };
                    break;
                }
                case SettingType.SupportedCameraMode:
                    {
                    RaisePropertyChanged(nameof(ActiveCameraModes));
                    // Chains onto any earlier queued SupportedCameraMode action instead of
                    // replacing it. Two requests therefore sync twice on apply: the newest closure
                    // syncs, then calls the older one, which syncs again.
                    var action = _pendingSettings.GetValueOrDefault(type, () => { });
                    _pendingSettings[type] = () =>
                    {
                        SyncFireCameraModeSettings();
                        action();
                    };
                    break;
                }
                case SettingType.RestoreToFactoryDefaults:
                    {
                        // Runs at once after confirmation. Reset and reboot are awaited in order,
                        // and the queue and Apply state are left untouched.
                        bool applySettings = (bool)GenericDialogService.Create("Restore Factory Defaults", RestoreFactoryDefaultsConfirmationView, true, false, true, true, 360, 200).ShowDialog();
                        if (!applySettings)
                        {
                            return;
                        }
                        await Device.RemoteControl.System.FactoryResetAsync();
                        await Device.RemoteControl.System.RebootAsync();
                        return;
                    }
                case SettingType.ExportBootLogo:
                    {
                        // The async lambda becomes an Action, so apply starts the export without
                        // waiting for it; its progress comes back through BootLogoSettingsChanged.
                        _pendingSettings[type] = async () => await BootLogoSettingsViewModel.ExportBootLogo();
                        break;
                    }
                default:
                    {
                        _logger.Error($"{nameof(ExecuteSettings)} -> Unhandled command: {type}");
                        return;
                    }
            }

            // Re-evaluates Apply now that the queue may hold a new entry.
            _executeSettingsCommand?.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// This runs directly at load as well as from the queue, so connecting already writes
        /// ranges to the camera. For each mode, the one range limit whose isAutoRange matches the
        /// argument is written. A mode with no such limit is left unchanged, and
        /// SingleOrDefault throws on more than one.
        /// </summary>
        private void InitializeAvailableRange(bool isAutoRange)
        {
            // Only logs the chosen gain mode; the camera writes happen in the loop below.
            OnCameraSettingsChanged(SettingType.AvailableRange, isAutoRange ? GainMode.Auto : GainMode.Manual);
            foreach (var mode in SupportedCameraModes)
            {
                var fixedRange = mode.RangeLimits.SingleOrDefault(r => r.isAutoRange == isAutoRange);

                if (!fixedRange.Equals(default(FireCameraTemperatureRange)))
                {
                    mode.FireCameraModeControl.SetRange(fixedRange);
                }
            }
        }

        /// <summary>
        /// Runs the queued actions in the dictionary's enumeration order, not grouped by
        /// SettingType, then clears the queue so Apply disables.
        /// </summary>
        private async void ApplySettings()
        {
            bool applySettings = (bool)GenericDialogService.Create("Apply Settings", ApplySettingsConfirmationView, false, false, true, true, 360, 200).ShowDialog();
            if (!applySettings)
            {
                return;
            }
            // A failure of an earlier export does not hold back this apply's reboot.
            _exportFailed = false;
            foreach (var settingAction in _pendingSettings.Values)
            {
                settingAction();
            }
            _pendingSettings.Clear();
            _executeSettingsCommand?.RaiseCanExecuteChanged();
            // An export queued above has just started; the progress dialog stays up until
            // CloseConfigurationProgressDialog closes it, which also sets _exportFailed before the
            // check below.
            if (BootLogoSettingsViewModel.Operation == OperationStatus.ExportStarted || BootLogoSettingsViewModel.Operation == OperationStatus.ExportRunning)
            {
                _logger.Information("Exporting splash screen in progress");
                _configurationProgressDialog = GenericDialogService.Create(string.Empty, ConfigurationProgressView, false, true, true, true, 360, 200);
                _configurationProgressDialog.ShowDialog();
            }
            // No reboot when the camera is gone or the export failed.
            if (!Device.Camera.IsConnected() || _exportFailed)
            {
                return;
            }
            await Device.RemoteControl.System.RebootAsync();
        }

        private void OnCameraSettingsChanged(SettingType settingType, object value)
        {
            // Only logs; it does not change state or the queue.
            _logger.Information($"{nameof(OnCameraSettingsChanged)} -> {settingType}: {value}");
        }

        private void ResourceFilesChanged(object args = null)
        {
            _logger.Information(nameof(ResourceFilesChanged) + $" -> " + args);
            // Raising Device fires this object's own PropertyChanged handler, so a language change
            // reloads all state from the camera, rewrites ranges and restarts the boot logo import
            // before the modes below refresh their text.
            RaisePropertyChanged(nameof(Device));
            foreach (var mode in SupportedCameraModes)
            {
                mode.RefreshResources();
            }
            RaisePropertyChanged(nameof(SupportedCameraModes));
            RaisePropertyChanged(nameof(ActiveCameraModes));
        }

        private bool CanExecuteSettings()
        {
            // Apply is enabled only while at least one setting is queued.
            return _pendingSettings.Count > 0;
        }

        private bool IsModeSupported(FireCamera.Mode mode)
        {
            // Asks the camera once per mode when the supported list is built.
            return Device.RemoteControl.FireCameraControl.GetModeControl(mode).GetAvailable();
        }

        private bool IsModeControlActive(FireCameraModeViewModel mode)
        {
            // Queries the camera's current UI mode on each call, once per supported mode during
            // InitializeCameraModes.
            return mode.Mode == Device.RemoteControl.FireCameraControl.GetCurrentUIMode();
        }
    }
}
