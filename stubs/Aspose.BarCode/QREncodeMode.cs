// Stand-in for Aspose.BarCode: how a QR code's text is encoded.
namespace Aspose.BarCode
{
    public enum QREncodeMode
    {
        /// <summary>
        /// The encoder picks the densest mode the text allows.
        /// </summary>
        Auto
    }
}
