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

        Handprinted
    }
}
