/*
 * Text output options: an optional KeepLineBreaks flag and an Encoding that defaults to Utf8.
 */
namespace ZenmeBex.Ocr.Model
{
    public enum TextEncoding
    {
        Utf8,
        Utf16
    }

    public class TextFormatSettings
    {
        public bool? KeepLineBreaks { set; get; }
        public TextEncoding Encoding { get; set; }
    }
}
