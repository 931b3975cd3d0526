using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Entities
{
    [LocalizableEnum]
    public enum SeparateMode
    {
        /// <summary>
        /// Rule for splitting a scanned batch into separate documents.
        /// </summary>
        OneDocument,

        Barcode,

        BlankPage,

        OneDocumentBarcode,

        NumberOfPages,

        Zone,

        // Names the scan back end's OCR (001) uses.
        WithoutSeparation = OneDocument,

        BarcodeSeparation = Barcode,

        QRCodeBarcodeSeparation = OneDocumentBarcode,

        OneDocumentWithBarcodes = OneDocumentBarcode,

        NoOfPageSeparation = NumberOfPages,

        BatchSeparation = 6,

        // Names the web application (016) uses.
        SeparateNone = OneDocument,

        Page = NumberOfPages,

        // Name the Xerox scan template (016 Helpers/Xerox/XeroxScanTemplate) uses.
        BarcodesPages = Barcode
    }
}
