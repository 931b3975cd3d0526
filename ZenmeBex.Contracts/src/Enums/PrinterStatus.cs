/*
 * Printer activity states numbered 0 to 5, with Undefined as 0.
 */
namespace ZenmeBex.Contracts.Enums
{
    public enum PrinterStatus
    {
        Undefined,

        Other,

        Unknown,

        Idle,

        Printing,

        WarmUp
    }
}
