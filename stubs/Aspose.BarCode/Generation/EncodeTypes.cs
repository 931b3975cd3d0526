// Stand-in for Aspose.BarCode: the symbologies a BarcodeGenerator draws.
namespace Aspose.BarCode.Generation
{
    public enum EncodeTypes
    {
        QR
    }
}
