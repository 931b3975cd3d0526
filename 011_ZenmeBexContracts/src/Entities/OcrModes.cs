using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Entities
{
    [LocalizableEnum]
    public enum OcrModes
    {
        /// <summary>
        /// Accuracy or speed, traded against each other.
        /// </summary>
        Accuracy,

        Speed,

        // Name the scan back end's OCR (001) uses.
        StandardOCR = Speed
    }
}
