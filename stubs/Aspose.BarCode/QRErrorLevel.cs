// Stand-in for Aspose.BarCode: how much of a QR code may be damaged and still read.
namespace Aspose.BarCode
{
    public enum QRErrorLevel
    {
        /// <summary>
        /// About 30 % of the code may be lost.
        /// </summary>
        LevelH
    }
}
