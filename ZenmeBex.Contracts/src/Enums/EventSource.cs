/*
 * Subsystems an event can come from, numbered zero to four.
 */
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Enums
{
    [LocalizableEnum]
    public enum EventSource
    {
        Spooler,
        Authentication,
        Install,
        Import,

        CardLogin = 4
    }
}
