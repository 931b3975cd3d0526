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

        // The batch separation of the scan back end's OCR (001).
        BatchSeparation = 6
    }
}
