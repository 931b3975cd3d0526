using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Enums
{
    /// <summary>
    /// Screen layout choices for a terminal.
    /// </summary>
    [LocalizableEnum]
    public enum TerminalLayout
    {
        Classic,
        Modern,
        ModernLargeDisplay,
        ModernSmallDisplay,

        // Names the web application (016) uses.
        Auto,

        Vertical,

        // The panel pages of the Mfp area (016 DeviceLayer/HpEnterprise, Helpers/Xerox/XeroxProxy).
        MFP
    }
}
