/*
 * Job kinds with explicit values 0 to 4, Unknown being 0.
 */
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Enums
{
    [LocalizableEnum]
    public enum JobType
    {
        Unknown = 0,

        Print = 1,

        Copy = 2,

        Scan = 3,

        SecurePrint = 4
    }
}
