// Stand-in for the Konica Minolta OpenAPI SDK: the values of the authentication requests.
using System.Net.Mail;
using KONICAMINOLTA.OpenAPISDK.CommonLibrary.Facade;
using KONICAMINOLTA.OpenAPISDK.SequencePanelLibrary.IF.Controls.Input;

namespace KONICAMINOLTA.OpenAPISDK.SequenceAuthLibrary.Facade.DevRequests
{
    /// <summary>
    /// An authentication answer that can carry an error for the panel.
    /// </summary>
    public class AuthDevResponse : DevResponse
    {
        public string ErrorMessage { get; set; }
    }
}

namespace KONICAMINOLTA.OpenAPISDK.SequenceAuthLibrary.Facade
{
    /// <summary>
    /// The values the user entered on the authentication screen.
    /// </summary>
    public class AuthenticationScreenValue
    {
        public string ScreenID { get; set; }

        public InputControlValueCollection InputControlValues { get; } = new InputControlValueCollection();
    }

    public enum AuthenticationDeviceCardType
    {
        NoneCard,
        IcCard,
        BiometricData
    }

    /// <summary>
    /// The user the device logs in.
    /// </summary>
    public class UserInfo
    {
        public string UserID { get; set; }

        public string UserName { get; set; }

        public MailAddress EmailAddress { get; set; }

        public string TrackID { get; set; }

        public string TrackName { get; set; }

        public string HelloMessage { get; set; }
    }

    public class ColorLimitation
    {
        public bool AllowCopy { get; set; }

        public bool AllowPrint { get; set; }

        public bool AllowScan { get; set; }

        public bool AllowFax { get; set; }

        public bool AllowPrintSend { get; set; }
    }

    /// <summary>
    /// The functions a logged user may use on the device.
    /// </summary>
    public class FunctionLimitation
    {
        public bool AllowCopy { get; set; }

        public bool AllowMonochromePrint { get; set; }

        public bool AllowColorPrint { get; set; }

        public bool AllowPrint { get; set; }

        public bool AllowScan { get; set; }

        public bool AllowColorSend { get; set; }

        public bool AllowScanToUsb { get; set; }

        public bool AllowAddressManualInput { get; set; }

        public bool AllowBox { get; set; }

        public bool AllowFax { get; set; }

        public bool AllowMobileReception { get; set; }

        public bool AllowPrintSend { get; set; }

        public bool AllowUsbMemoryReading { get; set; }

        public bool AllowWebBrowser { get; set; }

        public ColorLimitation ColorLimitation { get; } = new ColorLimitation();
    }

    public enum ButtonColorType
    {
        Black,
        White
    }

    public enum DefaultFunctionType
    {
        CopyFunction,
        ScanFunction,
        BoxFunction
    }

    public enum MeasurementUnitType
    {
        Metric,
        Inch
    }

    public class MyPanelSetting
    {
        public ButtonColorType ButtonColor { get; set; }

        public DefaultFunctionType DefaultFunction { get; set; }

        public PanelLanguage Language { get; set; }

        public MeasurementUnitType MeasurementUnit { get; set; }
    }

    /// <summary>
    /// The OpenAPI application the panel opens after login.
    /// </summary>
    public class DefaultApplicationSetting
    {
        public bool Enabled { get; set; }

        public string OpenAPIApplicationName { get; set; }
    }

    public class CounterTicketItem
    {
        public bool Enabled { get; set; }
    }

    public class CounterTicket
    {
        public CounterTicketItem Total { get; } = new CounterTicketItem();
    }

    public enum NotifyJobType
    {
        Copy,
        Print,
        ScanFax,
        Other
    }

    public class NotifyJob
    {
        public NotifyJobType Type { get; set; }

        public string JobID { get; set; }
    }

    /// <summary>
    /// The counters of a finished job, in pages (large: larger than A4/Letter).
    /// </summary>
    public class Counter
    {
        public long Total { get; set; }

        public long ColorTotal { get; set; }

        public long MonochromeTotal { get; set; }

        public long DuplexTotal { get; set; }

        public long Originals { get; set; }

        public long Prints { get; set; }

        public long CopyTotal { get; set; }

        public long CopyTotalLarge { get; set; }

        public long CopyBlack { get; set; }

        public long CopyBlackLarge { get; set; }

        public long CopyBiColor { get; set; }

        public long CopyBiColorLarge { get; set; }

        public long CopySingleColor { get; set; }

        public long CopySingleColorLarge { get; set; }

        public long CopyFullColor { get; set; }

        public long CopyFullColorLarge { get; set; }

        public long PrintTotal { get; set; }

        public long PrintTotalLarge { get; set; }

        public long PrintBlack { get; set; }

        public long PrintBlackLarge { get; set; }

        public long PrintBiColor { get; set; }

        public long PrintBiColorLarge { get; set; }

        public long PrintFullColor { get; set; }

        public long PrintFullColorLarge { get; set; }

        public long PrintSheets { get; set; }

        public long ScanFaxPrint { get; set; }

        public long ScanFaxPrintLarge { get; set; }

        public long ScanFaxPrintBlack { get; set; }

        public long ScanFaxPrintBlackLarge { get; set; }

        public long ScanFaxPrintFullColor { get; set; }

        public long ScanFaxPrintFullColorLarge { get; set; }

        public long ScanFaxScans { get; set; }

        public long ScanFaxScansLarge { get; set; }
    }
}
