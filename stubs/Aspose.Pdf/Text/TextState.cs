// Stand-in for Aspose.Pdf: how a stamp's text looks.
using PdfSharp.Drawing;

namespace Aspose.Pdf.Text
{
    public class TextState
    {
        public TextState()
        {
            Font = FontRepository.FindFont("sans-serif");
            FontSize = 14;
            ForegroundColor = Color.Parse("Black");
        }

        public Font Font { get; set; }

        public float FontSize { get; set; }

        public Color ForegroundColor { get; set; }

        internal XFont CreateFont()
        {
            FontConfigResolver.Register();
            return new XFont(Font.FamilyName, FontSize);
        }
    }
}
