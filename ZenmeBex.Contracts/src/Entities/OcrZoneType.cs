using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Entities
{
    [LocalizableEnum]
    public enum OcrZoneType
    {
        /// <summary>
        /// Sort of content a zone is read for.
        /// </summary>
        Barcode,

        String,

        Handprinted,

        // Zone kinds the scan back end's OCR (001) also knows.
        AREAOCR = 3,

        AREABARCODE = 4,

        Fixed = 5
    }
}
