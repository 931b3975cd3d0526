/*
 * Kinds of PdfRedactionSettings entries; Text, at zero, is the default.
 */
namespace ZenmeBex.Ocr.Model
{
    public enum RedactionType
    {
        Text,
        Regex,
        Zone
    }
}
