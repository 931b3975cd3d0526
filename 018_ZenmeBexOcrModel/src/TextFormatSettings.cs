namespace ZenmeBex.Ocr.Model
{
    public enum TextEncoding
    {
        Utf8,
        Utf16,

        // Names the OCR core (017) uses.
        UTF8 = Utf8,
        UTF16 = Utf16
    }

    /// <summary>
    /// This type has no JSON attributes, so a null KeepLineBreaks is written as null.
    /// </summary>
    public class TextFormatSettings
    {
        public bool? KeepLineBreaks { set; get; }
        public TextEncoding Encoding { get; set; }
    }
}
