using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Entities
{
    [LocalizableEnum]
    public enum Vendors
    {
        /// <summary>
        /// Device families; both the device app and the protocol depend on this value.
        /// </summary>
        Xerox,

        NetworkDevice,

        LocalDevice,

        Fiery,

        KM,

        Develop,

        HewlettPackard,

        HewlettPackardPro,

        Lexmark,

        Epson,

        None
    }
}
