/*
 * Report output formats: Json 0, Xml 1, Custom 2.
 */
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Enums
{
    [LocalizableEnum]
    public enum ReportFormat
    {
        Json,

        Xml,

        Custom
    }
}
