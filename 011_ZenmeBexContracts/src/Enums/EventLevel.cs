using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Enums
{
    /// <summary>
    /// Event outcome or action kind; the order carries no severity.
    /// </summary>
    [LocalizableEnum]
    public enum EventLevel
    {
        Start,
        Success,
        Fail,
        Info,
        Warning,
        Error,
        Update,
        Insert,
        Delete,

        // Names the web application (016) uses.
        Information = Info,

        InsertUser = Insert,

        UpdateUser = Update,

        DeleteUser = Delete,

        // Name the device installation (016 DeviceController) uses.
        Ok = Success
    }
}
