// Stand-in for GdPicture14: the barcode kinds and scan modes the OCR core asks for.
using System;

namespace GdPicture14
{
    /// <summary>
    /// The 1D kinds. ZXing.Net reads them all but GS1DataBarLimited and the add-ons (AddOn2, AddOn5),
    /// which are never found.
    /// </summary>
    [Flags]
    public enum Barcode1DReaderType
    {
        None = 0,
        Code128 = 1 << 0,
        Code93 = 1 << 1,
        Code39 = 1 << 2,
        ITF = 1 << 3,
        EAN13 = 1 << 4,
        EAN8 = 1 << 5,
        UPCA = 1 << 6,
        UPCE = 1 << 7,
        AddOn2 = 1 << 8,
        AddOn5 = 1 << 9,
        CodaBar = 1 << 10,
        GS1128 = 1 << 11,
        GS1DataBar = 1 << 12,
        GS1DataBarLimited = 1 << 13,
        GS1DataBarExpanded = 1 << 14,
        ISBN = 1 << 15,
        ISSN = 1 << 16
    }

    /// <summary>
    /// BestQuality also looks for barcodes turned by 90 degrees; BestSpeed does not.
    /// </summary>
    public enum Barcode1DReaderScanMode
    {
        BestSpeed,
        BestQuality
    }

    public enum BarcodeDataMatrixReaderScanMode
    {
        BestSpeed,
        BestQuality
    }

    public enum BarcodeQRReaderScanMode
    {
        BestSpeed,
        BestQuality
    }

    public enum BarcodeAztecReaderScanMode
    {
        BestSpeed,
        BestQuality
    }

    public enum BarcodePDF417ReaderScanMode
    {
        BestSpeed,
        BestQuality
    }

    /// <summary>
    /// Patch codes are not read here (ZXing.Net has no reader for them): a scan finds none.
    /// </summary>
    public enum PatchCodeType
    {
        T,
        U,
        V,
        W,
        X,
        Y
    }
}
