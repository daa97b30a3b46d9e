/*
 * Drives the boot logo transfer between a connected camera and local image files for a settings
 * view. The constructor fetches an importer, an exporter and the logo's file reference from the
 * device, hooks their progress, completion and failure events, and makes sure the import and
 * export folders exist. ImportBootLogo and ExportBootLogo only start a transfer. The event
 * handlers then move Operation from started to running to success or failed, update
 * ProgressPercent, and re-enable browsing when the transfer ends.
 */
using Prism.Mvvm;
using Serilog;
using System.IO;
using System.Threading.Tasks;
using SelraTra.Common.Camera;
using SelraTra.Module.FireCamConfigurator.Enums;
using FenleRel.Import;
using FenleRel.Interfaces.Live.FireCamera;
using FenleRel.Live;
using System;

namespace SelraTra.Module.FireCamConfigurator.ViewModels.CameraConfiguration
{
    /// <summary>
    ///  ViewModel of the BootLogoSettings View
    ///  May be used for Import and Export functions
    ///  Optimized for a sequential or blocking scenario, not thread safe
    /// </summary>
    public class BootLogoSettingsViewModel : BindableBase
    {
        private readonly IFireCameraImporter fireCameraImporter;
        private readonly IFireCameraExporter fireCameraExporter;
        private readonly FileReference bootLogoReference;

        /// <summary>
        /// Fixed local folders under the application's base directory. The base path normally ends
        /// with a separator, so plain concatenation gives a valid folder, and the trailing
        /// backslash lets a file name be appended directly.
        /// </summary>
        private static readonly string AppDomainBasePath = AppDomain.CurrentDomain.BaseDirectory;
        private static readonly string ImportLogoDir = AppDomainBasePath + "ImportImage\\";
        private static readonly string ExportLogoDir = AppDomainBasePath + "ExportImage\\";
        /// <summary>
        /// ExportBootLogo sends whatever file sits at ExportImagePath, so the picture has to be
        /// written there first; ImportBootLogo clears ImportImagePath before each import.
        /// </summary>
        public static string ImportImagePath => ImportLogoDir + "ImportImage.jpg";
        public static string ExportImagePath => ExportLogoDir + "ExportImage.jpg";
        /// <summary>
        /// WPF pack URI, in its relative form, for a resource compiled into this module's assembly.
        /// </summary>
        public static string DefaultBootImageResource { get { return "/SelraTra.Module.FireCamConfigurator;component/Assets/DefaultBootImageDark.bmp"; } }
        /// <summary>
        /// File dialog filter: description and pattern pairs separated by bars, giving three
        /// choices, all images, PNG only and JPEG only.
        /// </summary>
        public static string ImageExtensions => "Image Files (*.png, *.jpg, *.jpeg)|*.png;*.jpg;*.jpeg|PNG Files (*.png)|*.png|JPG Files (*.jpg, *.jpeg)|*.jpg;*.jpeg";

        private OperationStatus operation;
        private int progressPercent;
        /// <summary>
        /// Starts false and stays false until the first transfer completes or fails; each transfer
        /// start sets it false again.
        /// </summary>
        private bool isBrowseEnabled;
        private static readonly ILogger Logger = Log.ForContext<BootLogoSettingsViewModel>();

        public OperationStatus Operation
        {
            get => operation;
            private set => SetProperty(ref operation, value);
        }

        /// <summary>
        /// Calculated progress percent
        /// </summary>

        public int ProgressPercent
        {
            get => progressPercent;
            private set => SetProperty(ref progressPercent, value);
        }

        public bool IsBrowseEnabled
        {
            get => isBrowseEnabled;
            private set => SetProperty(ref isBrowseEnabled, value);
        }

        /// <summary>
        /// Constructor: Needed to read configuration values from device
        /// </summary>
        /// <param name="device"> Connected device</param>
        public BootLogoSettingsViewModel(Device device)
        {
            Logger.Information("BootLogoSettingsViewModel is initialized");

            //Import Event and Delegate
            fireCameraImporter = device.RemoteControl.FireCameraControl.GetFireCameraImporter();
            // Subscribing here, before either transfer method can be called, means no progress or
            // result event from a transfer is missed.
            fireCameraImporter.ImportProgress += OnImportProgress;
            fireCameraImporter.ImportCompletion += OnImportCompletion;
            fireCameraImporter.ImportFailure += OnImportFailure;

            //Export Event and Callback
            fireCameraExporter = device.RemoteControl.FireCameraControl.GetFireCameraExporter();
            fireCameraExporter.ExportProgress += OnExportProgress;
            fireCameraExporter.ExportCompletion += OnExportCompletion;
            fireCameraExporter.ExportFailure += OnExportFailure;

            //Get Bootlogo reference from Cam
            this.bootLogoReference = device.RemoteControl.FireCameraControl.GetBootLogoReference();

            //Create Directory if not exists
            if (!Directory.Exists(ImportLogoDir))
            {
                // Both folders must exist before a transfer writes into them or reads from them.
                Directory.CreateDirectory(ImportLogoDir);
            }

            if (!Directory.Exists(ExportLogoDir))
            {
                Directory.CreateDirectory(ExportLogoDir);
            }
        }

        /// <summary>
        /// Reads the camera's boot logo into ImportImagePath; runs when the camera's settings are
        /// read
        /// </summary>
        public async Task ImportBootLogo()
        {
            Logger.Information("Button Click Import Bootlogo");
            Operation = OperationStatus.ImportStarted;
            ProgressPercent = 0;
            IsBrowseEnabled = false; // disable
            // Removes the picture from an earlier import, so ImportImagePath no longer holds an
            // old logo while this import runs.
            if (File.Exists(ImportImagePath))
            {
                File.Delete(ImportImagePath);
            }

            // The method itself never sets a success or failure status; only the event handlers
            // move Operation to its final state.
            await fireCameraImporter.ImportBootlogoAsync(bootLogoReference, ImportLogoDir, true);
        }

        /// <summary>
        /// Writes the picture at ExportImagePath to the camera as its boot logo; runs when the
        /// settings are applied
        /// </summary>
        public async Task ExportBootLogo()
        {
            Logger.Information("Button Click Export Bootlogo");
            this.Operation = OperationStatus.ExportStarted;
            ProgressPercent = 0;
            IsBrowseEnabled = false; // disable
            // No check is made that the file exists; the exporter is handed ExportImagePath as it
            // stands.
            await fireCameraExporter.ExportBootlogoAsync(bootLogoReference, ExportImagePath);
        }


        private void OnImportProgress(object sender, ImportExportProgressEventArgs e)
        {
            this.Operation = OperationStatus.ImportRunning;
            // Multiplies before dividing so integer division keeps the fraction: Current 30 of
            // Total 120 gives 3000 / 120 = 25, whereas 30 / 120 first would give 0.
            ProgressPercent = (int)((e.Current * 100) / e.Total);
            Logger.Debug($"[{nameof(BootLogoSettingsViewModel)}]: Progress: {ProgressPercent}%");
        }

        private void OnImportCompletion(object sender, EventArgs e)
        {
            Logger.Information("Import bootlogo successful");
            this.Operation = OperationStatus.ImportSuccess;
            // Completion and failure both re-enable browsing, so the view is unlocked whatever the
            // outcome.
            IsBrowseEnabled = true;
        }

        private void OnImportFailure(object sender, FenleRel.Error e)
        {
            Logger.Error("Import failed: " + e.GetErrorMessage());
            this.Operation = OperationStatus.ImportFailed;
            IsBrowseEnabled = true;
        }

        private void OnExportProgress(object sender, ImportExportProgressEventArgs e)
        {
            this.Operation = OperationStatus.ExportRunning;
            // Same percentage formula as the import handler; each progress event also switches
            // Operation to ExportRunning.
            ProgressPercent = (int)((e.Current * 100) / e.Total);
            Logger.Debug($"[{nameof(BootLogoSettingsViewModel)}]: Progress: {ProgressPercent}%");
        }

        private void OnExportCompletion(object sender, EventArgs e)
        {
            Logger.Information("Export bootlogo successful");
            this.Operation = OperationStatus.ExportSuccess;
            IsBrowseEnabled = true;
        }

        private void OnExportFailure(object sender, FenleRel.Error e)
        {
            Logger.Error("Export failed: " + e.GetErrorMessage());
            this.Operation = OperationStatus.ExportFailed;
            IsBrowseEnabled = true;
        }
    }
}
