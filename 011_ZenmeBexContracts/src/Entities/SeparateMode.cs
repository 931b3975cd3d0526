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

        Zone
    }
}
