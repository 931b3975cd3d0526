// Stand-in for Aspose.Pdf: a stamp of text lines, drawn with PDFsharp in a font found by fontconfig.
using System.Linq;
using Aspose.Pdf.Text;
using PdfSharp.Drawing;

namespace Aspose.Pdf
{
    public class TextStamp : Stamp
    {
        private readonly FormattedText _text;

        public TextStamp(FormattedText formattedText)
        {
            _text = formattedText;
            TextState = new TextState();
        }

        public TextState TextState { get; private set; }

        internal override XSize Measure(XGraphics graphics)
        {
            var font = TextState.CreateFont();
            return new XSize(_text.Lines.Select(l => graphics.MeasureString(l, font).Width).DefaultIfEmpty(0).Max(),
                _text.Lines.Count * font.GetHeight());
        }

        internal override void Draw(XGraphics graphics, XRect area)
        {
            var font = TextState.CreateFont();
            var color = TextState.ForegroundColor.Value;
            var brush = new XSolidBrush(XColor.FromArgb((int)(Opacity * 255), color.R, color.G, color.B));
            var lineHeight = font.GetHeight();
            for (var i = 0; i < _text.Lines.Count; i++)
            {
                graphics.DrawString(_text.Lines[i], font, brush, new XRect(area.X, area.Y + i * lineHeight, area.Width, lineHeight), XStringFormats.TopLeft);
            }
        }
    }
}
