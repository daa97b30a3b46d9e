namespace SelraTra.Module.FireCamConfigurator.Localization {
    /// <summary>
    ///   Class for accessing localised string resources.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Live_GUIStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Live_GUIStrings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(p.bq(901241954), typeof(Live_GUIStrings).Assembly
                    );
                    resourceMan  = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture  = value;
            }
        }
        
        public static string CAMERA_MODE_COLD_DETECT {
            get {
                return ResourceManager.GetString(p.bq(901241753), resourceCulture);
            }
        }
        
        public static string CAMERA_MODE_CUSTOM {
            get {
                return ResourceManager.GetString(p.bq(901241851), resourceCulture);
            }
        }
        
        public static string CAMERA_MODE_FIRE {
            get {
                return ResourceManager.GetString(p.bq(901241824), resourceCulture);
            }
        }
        
        public static string CAMERA_MODE_FIRE_K65 {
            get {
                return ResourceManager.GetString(p.bq(901241803), resourceCulture);
            }
        }
        
        public static string CAMERA_MODE_HEAT_DETECT {
            get {
                return ResourceManager.GetString(p.bq(901241646), resourceCulture);
            }
        }
        
        public static string CAMERA_MODE_INSPECTION {
            get {
                return ResourceManager.GetString(p.bq(901241616), resourceCulture);
            }
        }
        
        public static string CAMERA_MODE_NFPA {
            get {
                return ResourceManager.GetString(p.bq(901241717), resourceCulture);
            }
        }
        
        public static string CAMERA_MODE_NFPA_K65 {
            get {
                return ResourceManager.GetString(p.bq(901241692), resourceCulture);
            }
        }
        
        public static string CAMERA_MODE_NFPABW {
            get {
                return ResourceManager.GetString(p.bq(901241667), resourceCulture);
            }
        }
        
        public static string CAMERA_MODE_SEARCH_RESCUE {
            get {
                return ResourceManager.GetString(p.bq(901241512), resourceCulture);
            }
        }
        
        public static string LABEL_HOW_TO_USE {
            get {
                return ResourceManager.GetString(p.bq(901241480), resourceCulture);
            }
        }
        
        public static string LIVE_BTN_SAVEANDEXIT {
            get {
                return ResourceManager.GetString(p.bq(901241587), resourceCulture);
            }
        }
        
        public static string LIVE_BUTTON_EDIT {
            get {
                return ResourceManager.GetString(p.bq(901241558), resourceCulture);
            }
        }
        
        public static string LIVE_BYTE {
            get {
                return ResourceManager.GetString(p.bq(901242290), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_APPLY {
            get {
                return ResourceManager.GetString(p.bq(901241537), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_APPLY_CONFIGURATION {
            get {
                return ResourceManager.GetString(p.bq(901241378), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_APPLY_CONFIRMATION {
            get {
                return ResourceManager.GetString(p.bq(901241465), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_BUTTON_RESTORE {
            get {
                return ResourceManager.GetString(p.bq(901241423), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_CHECK_FOR_UPDATES {
            get {
                return ResourceManager.GetString(p.bq(901241257), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_CUSTOM_BOOT_IMG_DESCRIPTION {
            get {
                return ResourceManager.GetString(p.bq(901241342), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_ERROR_UPLOAD_BOOTLOGO {
            get {
                return ResourceManager.GetString(p.bq(901241293), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_FENIX_CONT_VIDEO {
            get {
                return ResourceManager.GetString(p.bq(901241118), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_FENIX_CUSTOM_EDIT_DESCRIPTION {
            get {
                return ResourceManager.GetString(p.bq(901241206), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_FENIX_FREEZE {
            get {
                return ResourceManager.GetString(p.bq(901241155), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_FENIX_FREEZE_IMAGE {
            get {
                return ResourceManager.GetString(p.bq(901240991), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_FENIX_MODE_DESC_COLD_DETECT {
            get {
                return ResourceManager.GetString(p.bq(901241077), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_FENIX_MODE_DESC_CUSTOM {
            get {
                return ResourceManager.GetString(p.bq(901241024), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_FENIX_MODE_DESC_FIRE {
            get {
                return ResourceManager.GetString(p.bq(901240850), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_FENIX_MODE_DESC_HEAT_DETECT {
            get {
                return ResourceManager.GetString(p.bq(901240934), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_FENIX_MODE_DESC_INSPECTION {
            get {
                return ResourceManager.GetString(p.bq(901240757), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_FENIX_MODE_DESC_NFPA {
            get {
                return ResourceManager.GetString(p.bq(901240707), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_FENIX_MODE_DESC_NFPABW {
            get {
                return ResourceManager.GetString(p.bq(901240791), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_FENIX_MODE_DESC_SEARCH_RESCUE {
            get {
                return ResourceManager.GetString(p.bq(901240617), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_FENIX_MODES_DESCRIPTION {
            get {
                return ResourceManager.GetString(p.bq(901240690), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_FENIX_NO_ACTION {
            get {
                return ResourceManager.GetString(p.bq(901240645), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_FENIX_RANGE_AUTO {
            get {
                return ResourceManager.GetString(p.bq(901240476), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_FENIX_RANGE_HIGH_SENSITIVITY {
            get {
                return ResourceManager.GetString(p.bq(901240564), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_FENIX_RANGE_LOW_GAIN {
            get {
                return ResourceManager.GetString(p.bq(901240512), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_FENIX_RANGE_LOW_SENSITIVITY {
            get {
                return ResourceManager.GetString(p.bq(901240340), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_FENIX_RANGE_MODE {
            get {
                return ResourceManager.GetString(p.bq(901240419), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_FENIX_RECORD_VIDEO {
            get {
                return ResourceManager.GetString(p.bq(901240251), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_FENIX_SAVE_BUTTON_LONG_PRESS {
            get {
                return ResourceManager.GetString(p.bq(901240209), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_FENIX_SAVE_BUTTON_SHORT_PRESS {
            get {
                return ResourceManager.GetString(p.bq(901240285), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_FENIX_SAVE_IMAGE {
            get {
                return ResourceManager.GetString(p.bq(901240102), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_FENIX_TOGGLE_RECORDING {
            get {
                return ResourceManager.GetString(p.bq(901240190), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_FENIX_TRIGGER {
            get {
                return ResourceManager.GetString(p.bq(901240144), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_FIRMWARE_INFO {
            get {
                return ResourceManager.GetString(p.bq(901239981), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_FREDDIE_MODES_DESCRIPTION {
            get {
                return ResourceManager.GetString(p.bq(901239942), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_GENERAL_SETTINGS {
            get {
                return ResourceManager.GetString(p.bq(901240023), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_INCOMPATIBILITY_WARNING {
            get {
                return ResourceManager.GetString(p.bq(901239855), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_LOAD_PREFERENCES {
            get {
                return ResourceManager.GetString(p.bq(901239934), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_PROD_INFO_SUPPORT {
            get {
                return ResourceManager.GetString(p.bq(901239894), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_PRODUCT_INFO_FENIX {
            get {
                return ResourceManager.GetString(p.bq(901239727), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_PRODUCT_NAME {
            get {
                return ResourceManager.GetString(p.bq(901239685), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_REGIONAL_SETTINGS {
            get {
                return ResourceManager.GetString(p.bq(901239777), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_RESTORE_CONFIRMATION {
            get {
                return ResourceManager.GetString(p.bq(901239606), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_RESTORE_FACTORY_DEFAULT {
            get {
                return ResourceManager.GetString(p.bq(901239562), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_RESTORE_FACTORY_DEFAULT_DESC {
            get {
                return ResourceManager.GetString(p.bq(901239645), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_SAVE_PREFERENCES {
            get {
                return ResourceManager.GetString(p.bq(901239465), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_SERIAL_NUMBER {
            get {
                return ResourceManager.GetString(p.bq(901239425), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_SOFTWARE_VERSION {
            get {
                return ResourceManager.GetString(p.bq(901239514), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_SYNC_REGIONAL_SETTINGS {
            get {
                return ResourceManager.GetString(p.bq(901239346), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_TEMP_UNIT {
            get {
                return ResourceManager.GetString(p.bq(901239300), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_THERMAL_IMAGING_CAM {
            get {
                return ResourceManager.GetString(p.bq(901239397), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_THERMAL_INDICATION {
            get {
                return ResourceManager.GetString(p.bq(901239224), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_THERMAL_INDICATION_READOUT {
            get {
                return ResourceManager.GetString(p.bq(901239182), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_THERMAL_INDICATION_REFERENCE_BAR {
            get {
                return ResourceManager.GetString(p.bq(901239260), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_THERMAL_INDICATION_TEMP_BAR {
            get {
                return ResourceManager.GetString(p.bq(901239076), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_UPDATING_CAMERA {
            get {
                return ResourceManager.GetString(p.bq(901239155), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_UPDATING_WARNING_DISCONNECT {
            get {
                return ResourceManager.GetString(p.bq(901239114), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONF_USER_INTERFACE {
            get {
                return ResourceManager.GetString(p.bq(901238937), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERA_CONNECTION_ERROR {
            get {
                return ResourceManager.GetString(p.bq(901239027), resourceCulture);
            }
        }
        
        public static string LIVE_CAMERAS {
            get {
                return ResourceManager.GetString(p.bq(901238990), resourceCulture);
            }
        }
        
        public static string LIVE_DEVICES {
            get {
                return ResourceManager.GetString(p.bq(901238845), resourceCulture);
            }
        }
        
        public static string LIVE_DRIVE_CHECK {
            get {
                return ResourceManager.GetString(p.bq(901238824), resourceCulture);
            }
        }
        
        public static string LIVE_DRIVE_DISK_SPACE {
            get {
                return ResourceManager.GetString(p.bq(901238803), resourceCulture);
            }
        }
        
        public static string LIVE_DRIVER_RECORDING_STOP {
            get {
                return ResourceManager.GetString(p.bq(901238903), resourceCulture);
            }
        }
        
        public static string LIVE_DRIVER_WARNING {
            get {
                return ResourceManager.GetString(p.bq(901238868), resourceCulture);
            }
        }
        
        public static string LIVE_FREE_BYTES_OUT_OF_TOTAL_BYTES {
            get {
                return ResourceManager.GetString(p.bq(901242483), resourceCulture);
            }
        }
        
        public static string LIVE_GIGA_BYTE {
            get {
                return ResourceManager.GetString(p.bq(901238714), resourceCulture);
            }
        }
        
        public static string LIVE_HEADER_SNAPSHOT_TEXT_ANNOTATIONS {
            get {
                return ResourceManager.GetString(p.bq(901238695), resourceCulture);
            }
        }
        
        public static string LIVE_IMAGE_FILES_FILTER {
            get {
                return ResourceManager.GetString(p.bq(901238779), resourceCulture);
            }
        }
        
        public static string LIVE_INVALID_CHARACTERS {
            get {
                return ResourceManager.GetString(p.bq(901238749), resourceCulture);
            }
        }
        
        public static string LIVE_KILO_BYTE {
            get {
                return ResourceManager.GetString(p.bq(901238591), resourceCulture);
            }
        }
        
        public static string LIVE_LABEL_RESET_ZOOM {
            get {
                return ResourceManager.GetString(p.bq(901238568), resourceCulture);
            }
        }
        
        public static string LIVE_LABEL_ROTATE {
            get {
                return ResourceManager.GetString(p.bq(901238540), resourceCulture);
            }
        }
        
        public static string LIVE_MEGA_BYTE {
            get {
                return ResourceManager.GetString(p.bq(901238644), resourceCulture);
            }
        }
        
        public static string LIVE_PLACEHOLDER_PLOT {
            get {
                return ResourceManager.GetString(p.bq(901238625), resourceCulture);
            }
        }
        
        public static string LIVE_PLACEHOLDER_THERMAL_IMAGE {
            get {
                return ResourceManager.GetString(p.bq(901238597), resourceCulture);
            }
        }
        
        public static string LIVE_PLACEHOLDER_VALUES {
            get {
                return ResourceManager.GetString(p.bq(901238430), resourceCulture);
            }
        }
        
        public static string LIVE_PRODUCT_INFORMATION {
            get {
                return ResourceManager.GetString(p.bq(901238400), resourceCulture);
            }
        }
        
        public static string LIVE_PRODUCT_SUPPORT {
            get {
                return ResourceManager.GetString(p.bq(901238499), resourceCulture);
            }
        }
        
        public static string LIVE_SCREENING_ALARM_DIFFERENCE {
            get {
                return ResourceManager.GetString(p.bq(901238470), resourceCulture);
            }
        }
        
        public static string LIVE_SCREENING_BEEP {
            get {
                return ResourceManager.GetString(p.bq(901238304), resourceCulture);
            }
        }
        
        public static string LIVE_SCREENING_ENABLE_SCREENING {
            get {
                return ResourceManager.GetString(p.bq(901238278), resourceCulture);
            }
        }
        
        public static string LIVE_SCREENING_ENABLE_SCREENING_2 {
            get {
                return ResourceManager.GetString(p.bq(901238368), resourceCulture);
            }
        }
        
        public static string LIVE_SCREENING_HEADER {
            get {
                return ResourceManager.GetString(p.bq(901238200), resourceCulture);
            }
        }
        
        public static string LIVE_SCREENING_NORMAL {
            get {
                return ResourceManager.GetString(p.bq(901238172), resourceCulture);
            }
        }
        
        public static string LIVE_SCREENING_REFERENCE_TEMP {
            get {
                return ResourceManager.GetString(p.bq(901238144), resourceCulture);
            }
        }
        
        public static string LIVE_SCREENING_REMOVE_MEASUREMENT_WARNING {
            get {
                return ResourceManager.GetString(p.bq(901238236), resourceCulture);
            }
        }
        
        public static string LIVE_SCREENING_RESET_REFERENCE_TEMP {
            get {
                return ResourceManager.GetString(p.bq(901238060), resourceCulture);
            }
        }
        
        public static string LIVE_SCREENING_RESULT {
            get {
                return ResourceManager.GetString(p.bq(901238018), resourceCulture);
            }
        }
        
        public static string LIVE_SCREENING_SAMPLES {
            get {
                return ResourceManager.GetString(p.bq(901238118), resourceCulture);
            }
        }
        
        public static string LIVE_SCREENING_THRESHOLD_TEMP {
            get {
                return ResourceManager.GetString(p.bq(901238091), resourceCulture);
            }
        }
        
        public static string LIVE_SCREENING_UPDATE_REFERENCE_TEMP {
            get {
                return ResourceManager.GetString(p.bq(901237927), resourceCulture);
            }
        }
        
        public static string LIVE_SCREENING_WARM {
            get {
                return ResourceManager.GetString(p.bq(901238010), resourceCulture);
            }
        }
        
        public static string LIVE_SETTINGS_BROWSE_FOLDER {
            get {
                return ResourceManager.GetString(p.bq(901237984), resourceCulture);
            }
        }
        
        public static string LIVE_SETTINGS_DISK_SPACE {
            get {
                return ResourceManager.GetString(p.bq(901237822), resourceCulture);
            }
        }
        
        public static string LIVE_SETTINGS_FILE_NAME_PREFIX_WATERMARK {
            get {
                return ResourceManager.GetString(p.bq(901237793), resourceCulture);
            }
        }
        
        public static string LIVE_SETTINGS_FILE_SAVING_OPTIONS {
            get {
                return ResourceManager.GetString(p.bq(901237872), resourceCulture);
            }
        }
        
        public static string LIVE_SETTINGS_HEADER {
            get {
                return ResourceManager.GetString(p.bq(901237832), resourceCulture);
            }
        }
        
        public static string LIVE_SETTINGS_IMAGE_FORMAT {
            get {
                return ResourceManager.GetString(p.bq(901237679), resourceCulture);
            }
        }
        
        public static string LIVE_SETTINGS_IMAGE_FORMAT_VALUE {
            get {
                return ResourceManager.GetString(p.bq(901237644), resourceCulture);
            }
        }
        
        public static string LIVE_SETTINGS_MAXIMUM_AMOUNT_OF_DISKSPACE {
            get {
                return ResourceManager.GetString(p.bq(901237735), resourceCulture);
            }
        }
        
        public static string LIVE_SETTINGS_SELECT_A_FOLDER {
            get {
                return ResourceManager.GetString(p.bq(901237559), resourceCulture);
            }
        }
        
        public static string LIVE_SETTINGS_SEQ_FILE_NAME_PREFIX {
            get {
                return ResourceManager.GetString(p.bq(901237523), resourceCulture);
            }
        }
        
        public static string LIVE_SETTINGS_VIDEO_FORMAT {
            get {
                return ResourceManager.GetString(p.bq(901237608), resourceCulture);
            }
        }
        
        public static string LIVE_SETTINGS_VIDEO_FORMAT_VALUE {
            get {
                return ResourceManager.GetString(p.bq(901237577), resourceCulture);
            }
        }
        
        public static string LIVE_SHUTDOWN_WARNING {
            get {
                return ResourceManager.GetString(p.bq(901237408), resourceCulture);
            }
        }
        
        public static string LIVE_STREAMING_FORMAT_FFF {
            get {
                return ResourceManager.GetString(p.bq(901237380), resourceCulture);
            }
        }
        
        public static string LIVE_STREAMING_FORMAT_JPEG_PLAIN {
            get {
                return ResourceManager.GetString(p.bq(901237476), resourceCulture);
            }
        }
        
        public static string LIVE_STREAMING_FORMAT_PPM_ARGB32 {
            get {
                return ResourceManager.GetString(p.bq(901237311), resourceCulture);
            }
        }
        
        public static string LIVE_STREAMING_FORMAT_PPM_ARGB32_REMOTE {
            get {
                return ResourceManager.GetString(p.bq(901237270), resourceCulture);
            }
        }
        
        public static string LIVE_STREAMING_FORMAT_YUY2 {
            get {
                return ResourceManager.GetString(p.bq(901237352), resourceCulture);
            }
        }
        
        public static string LIVE_STREAMING_FORMAT_YUY2_REMOTE {
            get {
                return ResourceManager.GetString(p.bq(901237321), resourceCulture);
            }
        }
        
        public static string LIVE_TAB_DIALOG_SNAP_FILE_SAVE_PERMISSION_CAUSE {
            get {
                return ResourceManager.GetString(p.bq(901237153), resourceCulture);
            }
        }
        
        public static string LIVE_TAB_DIALOG_SNAP_FILE_SAVE_PERMISSION_PROBLEM {
            get {
                return ResourceManager.GetString(p.bq(901237227), resourceCulture);
            }
        }
        
        public static string LIVE_TAB_DIALOG_SNAP_FILE_SAVE_PERMISSION_SOLUTION {
            get {
                return ResourceManager.GetString(p.bq(901237043), resourceCulture);
            }
        }
        
        public static string LIVE_TAB_DIALOG_SNAP_FILE_SAVE_PERMISSION_TITLE {
            get {
                return ResourceManager.GetString(p.bq(901237112), resourceCulture);
            }
        }
        
        public static string LIVE_TERA_BYTE {
            get {
                return ResourceManager.GetString(p.bq(901237058), resourceCulture);
            }
        }
        
        public static string LIVE_TOGGLE_MEASUREMENTS_BUTTON_TOOLTIP {
            get {
                return ResourceManager.GetString(p.bq(901236911), resourceCulture);
            }
        }
        
        public static string LIVE_TOGGLE_PLOT_BUTTON_TOOLTIP {
            get {
                return ResourceManager.GetString(p.bq(901236865), resourceCulture);
            }
        }
        
        public static string LIVE_TOGGLE_THERMAL_BUTTON_TOOLTIP {
            get {
                return ResourceManager.GetString(p.bq(901236955), resourceCulture);
            }
        }
        
        public static string LIVE_TOOLTIP_CONFIGURE_CAMERA {
            get {
                return ResourceManager.GetString(p.bq(901236784), resourceCulture);
            }
        }
        
        public static string LIVE_TOOLTIP_CONNECT_TO_DEVICE {
            get {
                return ResourceManager.GetString(p.bq(901236748), resourceCulture);
            }
        }
        
        public static string LIVE_TOOLTIP_CONNECT_TO_LIVE_STREAM {
            get {
                return ResourceManager.GetString(p.bq(901236841), resourceCulture);
            }
        }
        
        public static string LIVE_TOOLTIP_DISCONNECT_FROM_DEVICE {
            get {
                return ResourceManager.GetString(p.bq(901236671), resourceCulture);
            }
        }
        
        public static string LIVE_TOOLTIP_DISCONNECT_FROM_LIVE_STREAM {
            get {
                return ResourceManager.GetString(p.bq(901236629), resourceCulture);
            }
        }
        
        public static string LIVE_TOOLTIP_OPEN_REC_SETTINGS {
            get {
                return ResourceManager.GetString(p.bq(901236708), resourceCulture);
            }
        }
        
        public static string LIVE_TOOLTIP_REFRESH_DEVICE_LIST {
            get {
                return ResourceManager.GetString(p.bq(901236673), resourceCulture);
            }
        }
        
        public static string LIVE_TOOLTIP_ROTATE {
            get {
                return ResourceManager.GetString(p.bq(901236504), resourceCulture);
            }
        }
        
        public static string LIVE_TOOLTIP_ZOOM {
            get {
                return ResourceManager.GetString(p.bq(901236606), resourceCulture);
            }
        }
        
        public static string NET_DISCOVERY_ERROR_TM {
            get {
                return ResourceManager.GetString(p.bq(901236582), resourceCulture);
            }
        }
        
        public static string TEXT_HOW_TO_USE {
            get {
                return ResourceManager.GetString(p.bq(901236555), resourceCulture);
            }
        }
        
        public static string TEXT_PRODUCT_INFORMATION {
            get {
                return ResourceManager.GetString(p.bq(901236405), resourceCulture);
            }
        }
        
        public static string TM_CONNECT_TIMEOUT {
            get {
                return ResourceManager.GetString(p.bq(901236372), resourceCulture);
            }
        }
    }
}
