// Stand-in for Aspose.Pdf: finds fonts; fontconfig (fc-match) picks the font file when text is drawn.
namespace Aspose.Pdf.Text
{
    public static class FontRepository
    {
        /// <summary>
        /// fontconfig answers every name, with its nearest font where the name is not installed.
        /// </summary>
        public static Font FindFont(string fontName)
        {
            return new Font(fontName);
        }
    }
}
