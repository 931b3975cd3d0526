/*
 * Named leading-signature kinds for file data, with Unknown as 0 and the default.
 */
namespace ZenmeBex.Contracts.Utils
{
    public enum MagicHeader
    {
        Unknown,

        Postscript,

        Pcl5,

        Pclxl,

        Cdca,

        Pjl,

        Zip,

        Pdf,

        Esc,

        XpsNoZeros
    }
}
