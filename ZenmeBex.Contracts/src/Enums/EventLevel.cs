/*
 * Kind or severity of a logged event, covering outcomes and data changes.
 */
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Enums
{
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
        Delete
    }
}
