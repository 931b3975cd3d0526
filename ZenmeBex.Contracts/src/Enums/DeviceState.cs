using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Enums
{
    [LocalizableEnum]
    public enum DeviceState
    {
        /// <summary>
        /// Values are powers of two, so states can be combined as flags; Warning | Critical is 6.
        /// </summary>
        Unknown = 0,

        Ok = 1,

        Warning = 2,

        Critical = 4,

        Down = 8,

        // The device did not answer (016 DeviceMonitor).
        Timeout = 16
    }
}
