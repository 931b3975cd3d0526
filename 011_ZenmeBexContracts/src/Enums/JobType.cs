using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Enums
{
    [LocalizableEnum]
    public enum JobType
    {
        /// <summary>
        /// Numbers are set explicitly so that stored job types stay fixed.
        /// </summary>
        Unknown = 0,

        Print = 1,

        Copy = 2,

        Scan = 3,

        SecurePrint = 4,

        // Names the web application (016) uses.
        Printing = Print,

        Scanning = Scan,

        // Names the HP statistics parsers of the web application (016) use.
        PRINTING = Print,

        COPYING = Copy,

        SCANNING = Scan,

        HpPrinted = Print,

        HpCopy = Copy,

        HpScanned = Scan
    }
}
