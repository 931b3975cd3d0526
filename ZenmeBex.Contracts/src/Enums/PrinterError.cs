/*
 * Printer error conditions, marked LocalizableEnum. They are numbered by position from LowPaper
 * (0) to OverduePreventMaint (14), so reordering them changes their stored values.
 */
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Enums
{
    [LocalizableEnum]
    public enum PrinterError
    {
        LowPaper,

        NoPaper,

        LowToner,

        NoToner,

        DoorOpen,

        Jammed,

        Offline,

        ServiceRequested,

        InputTrayMissing,

        OutputTrayMissing,

        MarkerSupplyMissing,

        OutputNearFull,

        OutputFull,

        InputTrayEmpty,

        OverduePreventMaint
    }
}
