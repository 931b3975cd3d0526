using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Enums
{
    /// <summary>
    /// Licence mode a device can have.
    /// </summary>
    [LocalizableEnum]
    public enum MfpLicense
    {
        NoLicense,
        Full,
        Print,
        Capture,
        NetworkDevice,

        // Names the web application (016) uses.
        None = NoLicense,

        FullLicense = Full,

        PrintAndScan = Full,

        PrintLicense = Print,

        PrintOnly = Print,

        CaptureLicense = Capture,

        ScanOnly = Capture,

        NetWork = NetworkDevice,

        MovexLicense = NetworkDevice,

        // Name the Xerox registration (016 Helpers/Xerox/XeroxProxy) uses.
        Platinum = Full,

        ZenmeBex = Full,

        // Names the device list (016 Views/Device/Index) posts, in the order of the controller's
        // Full, Print, Capture, NetWork, None.
        MFP = Full,

        MFP_EFI = Print,

        MFP_HYBRID_CLOUD = Capture,

        NET = NetworkDevice,

        NONE = NoLicense
    }
}
