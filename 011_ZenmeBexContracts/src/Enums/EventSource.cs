using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Enums
{
    /// <summary>
    /// Part of the system that raised an event.
    /// </summary>
    [LocalizableEnum]
    public enum EventSource
    {
        Spooler,
        Authentication,
        Install,
        Import,

        // Names the web application (016) uses.
        UserImporter = Import,

        CardLogin = 4,

        // Name the HP card agent (016 hp/CardAgent) uses.
        Card = CardLogin,

        // Name the device installation (016 DeviceController) uses.
        Installation = Install
    }
}
