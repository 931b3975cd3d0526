/*
 * Paper sizes, A0 to A10 taking 0 to 10.
 */
namespace ZenmeBex.Contracts.Enums
{
    public enum PaperFormat
    {
        A0,

        A1,

        A2,

        A3,

        A4,

        A5,

        A6,

        A7,

        A8,

        A9,

        A10,

        Letter,

        Legal,

        /// <summary>
        /// Unknown is implicitly 13, so B4 = 14 below continues the count.
        /// </summary>
        Unknown,

        B4 = 14,

        // Names the HP statistics parser (016 hp/AccountingParser) uses.
        OTHER = 15,

        OTHER2 = 16
    }
}
