/*
 * OCR trade-off setting; Accuracy is 0 and therefore the default value.
 */
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Entities
{
    [LocalizableEnum]
    public enum OcrModes
    {
        Accuracy,

        Speed
    }
}
