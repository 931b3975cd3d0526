using System.Collections.Generic;
using Newtonsoft.Json;
using System;
using Newtonsoft.Json.Converters;

namespace ZenmeBex.Epson {
    /// <summary>
    /// Standard response only contains error of the request
    /// </summary>
    public class ErrorResponse {
        /// <summary>
        /// Error of the apis. Error may be occured on device or cloud
        /// </summary>
        public Error error { get; set; }
    }

    /// <summary>
    /// Response of check_for_update api. Response contains changed sections. And response may contains error.
    /// </summary>
    public class CheckForUpdateResponse : ErrorResponse {
        /// <summary>
        /// Changed sections of device data.
        /// </summary>
        public Section[] changed_section { get; set; }
    }

    /// <summary>
    /// Request of get_device_data api
    /// </summary>
    public class GetDeviceDataRequest  {
        /// <summary>
        /// Constructor of get device data request
        /// </summary>
        public GetDeviceDataRequest(Section requested){
            // The constructor always requests exactly one section. More can be added to the list
            // afterwards, because the property still has a public setter.
            section = new List<Section>{requested};
        } 
        /// <summary>
        /// List of sections to get information
        /// </summary>
        [JsonProperty(ItemConverterType = typeof(StringEnumConverter))]
        public IList<Section> section { get; set; }

        /// <summary>
        /// Initial checked version of get device data api. If this field is 0 request all data. value increse when the information of device is changed.
        /// </summary>
        public int sequential_number { get; set; }

        /// <summary>
        /// Flags to indicate whether or not to include fields added in the THIN API version that would repluce the fields of the API version that is specified with the custom_api_version
        /// </summary>
        public bool extra_fields { get; set; }
    }

    /// <summary>
    /// Id card state of get_device_data response
    /// </summary>
    public class IdCardState {
        /// <summary>
        /// Count of getting id-card touched from checking sequential_number to current
        /// </summary>
        public int touch_count  {get;set;}

        /// <summary>
        /// Latest id_card value scanned
        /// </summary>
        public string card_value {get;set;}
    }

    /// <summary>
    /// Device capabilities of get_device_data response
    /// </summary>
    public class DeviceCapabilities {
        /// <summary>
        /// A string that identifies the instance of this device type
        /// </summary>
        public string device_id {get;set;}

        /// <summary>
        /// A string that identifies the current combination of device capabilities.
        /// </summary>
        public string config_tag {get;set;}

        /// <summary>
        /// Current platform version of the device.
        /// </summary>
        public string platform_version {get;set;}

        /// <summary>
        /// Current firmware version of the device
        /// </summary>
        public string firmware_version {get;set;}

        /// <summary>
        /// The language currently set on the printer control panel
        /// </summary>
        public string setting_language {get;set;}

        /// <summary>
        /// Device native screen width of horizontal direction in pixel size
        /// </summary>
        public int screen_horizontal_pixel {get;set;}

        /// <summary>
        /// Device native screen width of vertical direction in pixel size
        /// </summary>
        public int screen_vertical_pixel {get;set;}

        /// <summary>
        /// Device native screen width of horizontal direction in microns
        /// </summary>
        public int screen_horizontal_microns {get;set;}

        /// <summary>
        /// Device native screen width of vertical direction in microns
        /// </summary>
        public int screen_vertical_microns {get;set;}

        /// <summary>
        /// List of collaboration function settings
        /// </summary>
        public Function[] supporting_functions {get;set;}

        /// <summary>
        /// List of supported native screen names
        /// </summary>
        public string[] supported_native_screens {get;set;}

        /// <summary>
        /// Device category. For multifunction product, value is mfp
        /// </summary>
        public string device_category {get;set;}

        /// <summary>
        /// List of platform versions supported
        /// </summary>
        public string[] supported_platform_versions {get;set;}
    }

    /// <summary>
    /// Extension methods on Screen.
    /// </summary>
    public static class ScreenHelper {
        /// <summary>
        /// Returns true if this screen type is native.
        /// </summary>
        public static bool IsNative(this Screen screen) { return (int) screen < 11; }
    }

    /// <summary>
    /// Device state of get_device_data response
    /// </summary>
    public class DeviceState {
        /// <summary>
        /// State of the printer
        /// </summary>
        public State printer { get; set; }

        /// <summary>
        /// State of the scanner
        /// </summary>
        public State scanner { get; set; }

        /// <summary>
        /// State of the screen
        /// </summary>
        public State screen { get; set; }

        /// <summary>
        /// Server name on current selected screen
        /// </summary>
        public string selected_server { get; set; }

        /// <summary>
        /// State of the device itself
        /// </summary>
        public State system { get; set; }

        /// <summary>
        /// List of native screens the device supports
        /// </summary>
        public Screen[] available_native_screens { get; set; }
    }

    /// <summary>
    /// Authorization state of get_device_data response
    /// </summary>
    public class Authorization {
        /// <summary>
        /// Current Auth state. Normal or Error ...
        /// </summary>
        public State state { get; set; }

        /// <summary>
        /// The user that executes the current job (except in SSO)
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// The ID of user in SSO
        /// </summary>
        public string sso_user_id { get; set; }

        /// <summary>
        /// The name of accurated server。copy, scan_to_folder or CSR
        /// </summary>
        public string logged_in_server { get; set; }

        /// <summary>
        /// The available functions persented to user
        /// </summary>
        public Function[] available_functions { get; set; }
    }

    /// <summary>
    ///  Information of copy paper
    /// </summary>
    public class Sheet {
        /// <summary>
        /// Size of the copy paper
        /// </summary>
        public string paper_size { get; set; }

        /// <summary>
        /// Number of the copy paper
        /// </summary>
        public int num_sheets { get; set; }
    }

    /// <summary>
    /// Print information of job
    /// </summary>
    public class PrintInfo {
        /// <summary>
        /// The name of document
        /// </summary>
        public string document_name { get; set; }

        /// <summary>
        /// The user name of document
        /// </summary>
        public string document_username { get; set; }
    }

    /// <summary>
    /// Job log of get_device_data response
    /// </summary>
    public class JobLog {
        /// <summary>
        /// Sequence number of this joblog information. Increases when job log info is changed.
        /// </summary>
        public int sequential_number { get; set; }

        /// <summary>
        /// Local ID of job inside this device
        /// </summary>
        public int job_id { get; set; }

        /// <summary>
        /// The user that executes the current job (except in SSO)
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// The ID of user in SSO
        /// </summary>
        public string sso_user_id { get; set; }

        /// <summary>
        /// The name of accurated server。copy, scan_to_folder or CSR
        /// </summary>
        public string logged_in_server { get; set; }

        /// <summary>
        /// Start time of job
        /// </summary>
        public DateTime start_time { get; set; }

        /// <summary>
        /// Current state of job
        /// </summary>
        public State state { get; set; }

        /// <summary>
        /// The reaseon of aborted
        /// </summary>
        public string aborted_reason { get; set; }

        /// <summary>
        /// Job type of this job
        /// </summary>
        public JobType job_type { get; set; }

        /// <summary>
        /// Surface information of this job. This value only valid when state is done.
        /// </summary>
        public Surface[] surfaces { get; set; }

        /// <summary>
        /// Total count of sheets used in this joburs
        /// </summary>
        public int num_sheets { get; set; }

        /// <summary>
        /// List of paper information of this job. This value only valid when state is done.
        /// </summary>
        public Sheet[] sheets { get; set; }

        /// <summary>
        /// Total count of impressions used in this job. This value only valid when state is done.
        /// </summary>
        public int num_impressions { get; set; }

        /// <summary>
        /// The size of last page of this job
        /// </summary>
        public string last_page_size { get; set; }

        /// <summary>
        /// The print information of this job
        /// </summary>
        public PrintInfo print_info { get; set; }

        /// <summary>
        /// The tag of this job
        /// </summary>
        public string job_tag { get; set; }
    }

    /// <summary>
    /// Jobs state
    /// </summary>
    public class JobState {
        /// <summary>
        /// Local ID of job inside a device
        /// </summary>
        public int job_id { get; set; }

        /// <summary>
        /// The user that executes the current job (except in SSO)
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// The ID of user in SSO
        /// </summary>
        public string sso_user_id { get; set; }

        /// <summary>
        /// Current state of the job
        /// </summary>
        public State state { get; set; }

        /// <summary>
        /// Job type of job
        /// </summary>
        public JobType job_type { get; set; }
    }

    /// <summary>
    /// Surface
    /// </summary>
    public class Surface {
        /// <summary>
        /// A string that identifies the size of the paper used in the job.
        /// </summary>
        public string paper_size { get; set; }

        /// <summary>
        /// Flag that indicates whether printing is performed on both sides
        /// </summary>
        public bool two_sided { get; set; }

        /// <summary>
        /// Flag that indicates whether color printing is performed
        /// </summary>
        public bool color { get; set; }

        /// <summary>
        /// The number of print media surfaces for the specified paper size, two surface value, and color flag
        /// </summary>
        public int num_surfaces { get; set; }
    }

    /// <summary>
    /// Printing information in a get_device_data response. Its surfaces describe the print job that
    /// is running now, unlike the surfaces of a finished JobLog.
    /// </summary>
    public class PrintingInfo {
        /// <summary>
        /// Surface information of the printing job in execution
        /// </summary>
        public Surface[] surfaces { get; set; }
    }

    /// <summary>
    /// Query operation data from a get_device_data response. It carries the URL query the user
    /// entered on the device, still in the encoded form the device sent.
    /// </summary>
    public class QueryOperation {
        /// <summary>
        /// Character strings encoded from the URL query entered by the user                                                                                                                                
        /// </summary>
        public string scan_query { get; set; }
    }

    /// <remarks>
    /// Response
    /// </remarks>
    public class GetDeviceDataResponse : ErrorResponse {
        /// <summary>
        /// Devce capabilities information
        /// </summary>
        public DeviceCapabilities device_capabilities { get; set; }

        /// <summary>
        /// Device state information
        /// </summary>
        public DeviceState device_state { get; set; }

        /// <summary>
        /// Device authentication state infomation
        /// </summary>
        public Authorization authorization { get; set; }

        /// <summary>
        /// List of job logs
        /// </summary>
        public JobLog[] job_log { get; set; }

        /// <summary>
        /// List of job states
        /// </summary>
        public JobState[] job_state { get; set; }

        /// <summary>
        /// Card state information
        /// </summary>
        public IdCardState idcard_state { get; set; }

        /// <summary>
        /// Device printing information
        /// </summary>
        public PrintingInfo printing_info { get; set; }

        /// <summary>
        /// Operation information of event received
        /// </summary>
        public QueryOperation query_operation { get; set; }
    }

    /// <summary>
    /// Request body for local authentication. The action field decides which of the other fields
    /// the device reads: user_id and password belong to the general login screen, and the sso_
    /// fields belong to SSO. The available_functions list is what the panel offers after the login
    /// succeeds.
    /// </summary>
    public class AuthorizeRequest {
        /// <summary>
        /// Local authenticate operation to execute
        /// </summary>
        public AuthorizeAction action { get; set; }

        /// <summary>
        /// The user ID input in the general purpose login screen
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// The password input in the general purpose login screen
        /// </summary>
        public string password { get; set; }

        /// <summary>
        /// Available functions to present to user after local authentication
        /// </summary>
        public Function[] available_functions { get; set; }

        /// <summary>
        /// ID of SSO user
        /// </summary>
        public string sso_user_id { get; set; }

        /// <summary>
        /// SSO authentication password
        /// </summary>
        public string sso_password { get; set; }

        /// <summary>
        /// SSO authentication domain
        /// </summary>
        public string sso_domain { get; set; }

        /// <summary>
        /// SSO user name
        /// </summary>
        public string sso_user_name { get; set; }

        /// <summary>
        /// Sender email address
        /// </summary>
        public string sender_email_address { get; set; }
    }

    /// <remarks>
    /// Response
    /// </remarks>
    public class AuthorizeResponse : ErrorResponse {
        /// <summary>
        /// Local authenticate operation to execute
        /// </summary>
        public AuthorizeAction action { get; set; }

        /// <summary>
        /// The user ID input in the general purpose login screen
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// Available functions to present to the user after local authentication
        /// </summary>
        public Function[] available_functions { get; set; }

        /// <summary>
        /// ID of SSO user
        /// </summary>
        public string sso_user_id { get; set; }

        /// <summary>
        /// Name of SSO user
        /// </summary>
        public string sso_user_name { get; set; }
    }

    /// <summary>
    /// Admin
    /// </summary>
    public class AdminSettings {
        /// <summary>
        /// Administrator Password
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Administrator Name
        /// </summary>
        public string Name { get; set; }
    }

    /// <summary>
    /// A set of user settings
    /// </summary>
    public class AccessControlUserSetting {
        /// <summary>
        /// User login name
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// User login password
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// List of names of the admissible function for the user
        /// </summary>
        public Function[] FuncControlFlag { get; set; }
    }

    /// <summary>
    /// Setting of user's acess control
    /// </summary>
    public class AccessControlSettings {
        /// <summary>
        /// Access control use setting
        /// </summary>
        public int AccessControlBasic { get; set; }

        /// <summary>
        /// List of user settings
        /// </summary>
        public AccessControlUserSetting[] AccessControlUserSetting { get; set; }
    }

    /// <summary>
    /// ControlPanel
    /// </summary>
    public class ControlPanel {
        /// <summary>
        /// Display language
        /// </summary>
        public string Language { get; set; }

        /// <summary>
        /// Panel lock setting
        /// </summary>
        public int PanelLock { get; set; }
    }

    /// <summary>
    /// A set of card reader setting
    /// </summary>
    public class CardReader {
        /// <summary>
        /// Vendor ID (decimal)
        /// </summary>
        public string VendorID { get; set; }

        /// <summary>
        /// Product ID (decimal)
        /// </summary>
        public string ProductID { get; set; }

        /// <summary>
        /// Drive setting character strings （half-width alphabet and "="）
        /// </summary>
        public string OperationalParameter { get; set; }
    }

    /// <summary>
    /// System settings
    /// </summary>
    public class SystemSettings {
        /// <summary>
        /// Various settings of operation panel
        /// </summary>
        public ControlPanel ControlPanel { get; set; }

        /// <summary>
        /// Various settings of ID card reader
        /// </summary>
        public CardReader CardReader { get; set; }
    }

    /// <summary>
    /// Various settings of product key
    /// </summary>
    public class ProductKey {
        /// <summary>
        /// Product key
        /// </summary>
        public string Key { get; set; }
    }

    /// <summary>
    /// Various settings of server connection
    /// </summary>
    public class ServerSetting {
        /// <summary>
        /// Initial URL
        /// </summary>
        public string InitialWebPageURL { get; set; }

        /// <summary>
        /// Menu URL
        /// </summary>
        public string RepresentativeWebPageURL { get; set; }

        /// <summary>
        /// Access token
        /// </summary>
        public string AccessToken { get; set; }

        /// <summary>
        /// Notification URL
        /// </summary>
        public string NotificationURL { get; set; }

        /// <summary>
        /// Notification timeout (second)
        /// </summary>
        public int NotificationTimeout { get; set; }
    }

    /// <summary>
    /// Various settings of server connection
    /// </summary>
    public class ServerConnection {
        /// <summary>
        /// List of server setting
        /// </summary>
        public ServerSetting[] ServerSettings { get; set; }

        /// <summary>
        /// Verification for browser
        /// </summary>
        public int VerifyCertForBrowser { get; set; }

        /// <summary>
        /// Quota management use setting
        /// </summary>
        public int EnableQuotaManagement { get; set; }

        /// <summary>
        /// Available platform version
        /// </summary>
        public string PlatformVersion { get; set; }
    }

    /// <summary>
    /// Open platform part of the device configuration. It groups the product key and the server
    /// connection settings, which hold the access token, the URLs and the notification timeout.
    /// </summary>
    public class OpenPlatformSettings {
        /// <summary>
        /// Various settings of product key
        /// </summary>
        public ProductKey ProductKey { get; set; }

        /// <summary>
        /// Various settings of server connection
        /// </summary>
        public ServerConnection ServerConnection { get; set; }
    }

    /// <summary>
    /// Full device configuration document. It derives from ErrorResponse, so the same type can be
    /// deserialized from both a successful reply and an error reply. Callers should check error
    /// before reading the settings sections, because those can be null when the request failed.
    /// </summary>
    public class Config : ErrorResponse {
        /// <summary>
        /// Setting of user's acess control
        /// </summary>
        public AccessControlSettings AccessControlSettings { get; set; }

        /// <summary>
        /// Setting of the administrator
        /// </summary>
        public AdminSettings AdminSettings { get; set; }

        /// <summary>
        /// System Settings
        /// </summary>
        public SystemSettings SystemSettings { get; set; }

        /// <summary>
        /// Open platform settings
        /// </summary>
        public OpenPlatformSettings OpenPlatformSettings { get; set; }
    }

    /// <summary>
    /// Response of an API call that starts a job on the device. It also inherits error, so a failed
    /// start arrives as the same type.
    /// </summary>
    public class JobResponse : ErrorResponse {
        /// <summary>
        /// Device-local job ID. It is the same number that appears later as job_id in JobLog and
        /// JobState, so it can be used to match this job against those entries.
        /// </summary>
        public int job_id { get; set; }
    }

    /// <summary>
    /// Request body for a scan to folder job. It has three parameter groups, and each is filled by
    /// EpsonHelper: folder_parameters from ParseFtpSettings and scan_parameters from ParseSettings.
    /// </summary>
    public class ScanToFolderRequest {
        /// <summary>
        /// Parameters of folder definitions
        /// </summary>
        public FolderParameters folder_parameters { get; set; }

        /// <summary>
        /// Parameters of files
        /// </summary>
        public FileParameters file_parameters { get; set; }

        /// <summary>
        /// Parameters of scanning
        /// </summary>
        public ScanParameters scan_parameters { get; set; }
    }

    /// <summary>
    /// Destination of a scanned file. protocol and ftp_transfer_mode are read-only and fixed, so
    /// every job sent through this type uses active FTP, whatever the caller sets. They are still
    /// serialized, because Json.NET writes getter-only properties.
    /// </summary>
    public class FolderParameters {
        /// <summary>
        /// ＳＭＢ or ＦＴＰ
        /// </summary>
        public string protocol { get { return "ftp"; } }

        /// <summary>
        /// Protocol, place, port of storage destination, such as ftp://10.10.0.1:21/xxx/xxx/
        /// </summary>
        public string destination { get; set; }

        /// <summary>
        /// Account
        /// </summary>
        public string account { get; set; }

        /// <summary>
        /// Password
        /// </summary>
        public string password { get; set; }

        /// <summary>
        /// FTP port(21)
        /// </summary>
        public int ftp_port { get; set; }

        /// <summary>
        /// FTP Transfer mode
        /// </summary>
        public string ftp_transfer_mode { get { return "active"; } }
    }

    /// <summary>
    /// File naming and format options for a scanned document. compression_ratio is an enum, and the
    /// serializer writes it as its name through StringEnumConverter.
    /// </summary>
    public class FileParameters {
        /// <summary>
        /// Header of file name
        /// </summary>
        public string file_header_name { get; set; }

        /// <summary>
        /// Format of the image（jpeg、pdf） 
        /// </summary>
        public string format { get; set; }

        /// <summary>
        /// Image Compression Ratio（normal、high-compression、low-compression）
        /// </summary>
        public CompressionRatio compression_ratio { get; set; }
    }

    /// <summary>
    /// Scan options sent to the device. document_type is fixed to text&amp;image. two_sided uses
    /// the Boolean enum with values on and off, not System.Boolean, so it is serialized as a
    /// string.
    /// </summary>
    public class ScanParameters {
        /// <summary>
        /// Color(mono-color or color)
        /// </summary>
        public ColorMode color_mode { get; set; }

        /// <summary>
        /// Resolution（200,300,600）
        /// </summary>
        public int resolution { get; set; }

        /// <summary>
        /// Density
        /// </summary>
        public int density { get; set; }

        /// <summary>
        /// Type of original Textual / Text and Photos
        /// </summary>
        public string document_type { get { return "text&image"; } }

        /// <summary>
        /// Size of the document（A3、A4、B5）
        /// </summary>
        public DocumentSize document_size { get; set; }

        /// <summary>
        /// Portrait or Landscape
        /// </summary>
        public Orientation orientation { get; set; }

        /// <summary>
        /// *both or one-side
        /// </summary>
        public Boolean two_sided { get; set; }

        /// <summary>
        /// *Left or Right
        /// </summary>
        public BindingDirection binding_direction { get; set; }
    }
}
