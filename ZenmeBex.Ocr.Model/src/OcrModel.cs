/*
 * Two recognition modes; Best, at zero, is the default value.
 */
namespace ZenmeBex.Ocr.Model
{
    public enum OcrModel
    {
        Best,
        Fast
    }
}
