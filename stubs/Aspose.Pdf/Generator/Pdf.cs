// Stand-in for Aspose.Pdf.Generator: a document built from sections, written with PDFsharp.
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Aspose.Pdf.Generator
{
    public class Pdf
    {
        public Pdf()
        {
            Sections = new Sections();
        }

        public Sections Sections { get; private set; }

        /// <summary>
        /// One page per section; images are stacked from the top-left margin, one pixel to a point
        /// unless a fixed width or height scales them.
        /// </summary>
        public void Save(string fileName)
        {
            using (var document = new PdfDocument())
            {
                foreach (var section in Sections.Items)
                {
                    var page = document.AddPage();
                    page.Width = XUnit.FromPoint(section.PageInfo.PageWidth);
                    page.Height = XUnit.FromPoint(section.PageInfo.PageHeight);
                    using (var graphics = XGraphics.FromPdfPage(page))
                    {
                        double top = section.PageInfo.Margin.Top;
                        foreach (var info in section.Paragraphs.Items.Select(i => i.ImageInfo))
                        {
                            var image = info.Load();
                            double width = image.PixelWidth;
                            double height = image.PixelHeight;
                            if (info.FixWidth > 0)
                            {
                                height = height * info.FixWidth / width;
                                width = info.FixWidth;
                            }
                            else if (info.FixHeight > 0)
                            {
                                width = width * info.FixHeight / height;
                                height = info.FixHeight;
                            }

                            // Nothing checks the bottom or right margin, so an image that is too
                            // large runs off the page, while the Aspose.Pdf generator moves a
                            // paragraph that does not fit onto a new page.
                            graphics.DrawImage(image, section.PageInfo.Margin.Left, top, width, height);
                            top += height;
                        }
                    }
                }
                document.Save(fileName);
            }
        }
    }
}
