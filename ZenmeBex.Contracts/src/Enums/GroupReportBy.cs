/*
 * Report grouping keys, marked LocalizableEnum, with Devices as 0.
 */
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Enums
{
    [LocalizableEnum]
    public enum GroupReportBy
    {
        Devices,

        Users,

        Departments,

        Locations,

        Days,

        Projects
    }
}
