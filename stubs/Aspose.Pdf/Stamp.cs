// Stand-in for Aspose.Pdf: what a stamp has in common; stamps are drawn with PDFsharp.
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Aspose.Pdf
{
    public abstract class Stamp
    {
        protected Stamp()
        {
            HorizontalAlignment = HorizontalAlignment.Center;
            VerticalAlignment = VerticalAlignment.Center;
            Opacity = 1;
        }

        public HorizontalAlignment HorizontalAlignment { get; set; }

        public VerticalAlignment VerticalAlignment { get; set; }

        /// <summary>Degrees, counter-clockwise, about the stamp's centre.</summary>
        public double RotateAngle { get; set; }

        /// <summary>From 0 (not seen) to 1 (opaque).</summary>
        public double Opacity { get; set; }

        /// <summary>True draws the stamp behind the page's content.</summary>
        public bool Background { get; set; }

        internal void Put(PdfPage page)
        {
            using (var graphics = XGraphics.FromPdfPage(page, Background ? XGraphicsPdfPageOptions.Prepend : XGraphicsPdfPageOptions.Append))
            {
                var size = Measure(graphics);
                var x = HorizontalAlignment == HorizontalAlignment.Left ? 0
                    : HorizontalAlignment == HorizontalAlignment.Right ? graphics.PageSize.Width - size.Width
                    : (graphics.PageSize.Width - size.Width) / 2;
                var y = VerticalAlignment == VerticalAlignment.Top ? 0
                    : VerticalAlignment == VerticalAlignment.Bottom ? graphics.PageSize.Height - size.Height
                    : (graphics.PageSize.Height - size.Height) / 2;
                graphics.RotateAtTransform(-RotateAngle, new XPoint(x + size.Width / 2, y + size.Height / 2));
                Draw(graphics, new XRect(x, y, size.Width, size.Height));
            }
        }

        internal abstract XSize Measure(XGraphics graphics);

        internal abstract void Draw(XGraphics graphics, XRect area);
    }
}
