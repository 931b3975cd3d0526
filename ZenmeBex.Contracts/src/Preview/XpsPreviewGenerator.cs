/*
 * Renders one page of an XPS job in-process with WPF. It opens the data file, paginates the fixed
 * document sequence, scales the chosen page to fit a PreviewWidth x PreviewHeight box and encodes
 * it as JPEG into the preview stream. Unlike the file-based generators, it writes nothing to disk
 * and ignores Output and HighResolution.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Xps.Packaging;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts.Preview
{
    class XpsPreviewGenerator : BasePreviewGenerator
    {
        public override Entities.Preview Generate(Job job, int page = 0)
        {
            var preview = new Entities.Preview(job.Id);

            using (var document = new XpsDocument(job.DataFile, FileAccess.Read))
            {
                var sequence = document.GetFixedDocumentSequence();
                // A document with no sequence gives a preview with no pages set and an empty
                // stream.
                if (sequence == null)
                    return preview;

                var paginator = sequence.DocumentPaginator;
                preview.SetPages(page, paginator.PageCount);

                var bitmap = CreateBitmap(paginator.GetPage(preview.CurrentPage));
                var encoder = new JpegBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bitmap));

                encoder.Save(preview.Stream);
            }

            return preview;
        }

        private static RenderTargetBitmap CreateBitmap(DocumentPage page)
        {
            // The starting value is always replaced, because one of the two branches below runs.
            double dpi = 72;

            Action<int, double> action = (requiredSize, pageSize) =>
            {
                // WPF measures in 1/96 inch, so this dpi maps the limiting page side to exactly
                // the required number of pixels.
                dpi = (requiredSize / (pageSize)) * 96;
            };

            // Whichever side is larger relative to the box limits the scale. For an A4 page of
            // 793.7x1122.5, 1122.5/256 ≈ 4.38 is below 793.7/180 ≈ 4.41, so the width wins: dpi ≈
            // 21.77, scale ≈ 0.227, bitmap 180x255.
            if ((page.Size.Height) / PreviewHeight >= page.Size.Width / PreviewWidth)
            {
                action(PreviewHeight, page.Size.Height);
            }
            else
            {
                action(PreviewWidth, page.Size.Width);
            }

            var scale = dpi / 96;

            var bitmap = new RenderTargetBitmap(
                (int)Math.Round(page.Size.Width * scale),
                (int)Math.Round(page.Size.Height * scale),
                dpi,
                dpi,
                PixelFormats.Default);

            bitmap.Render(page.Visual);

            return bitmap;
        }

        /// <summary>
        /// These are public, mutable statics, so changing them affects every later XPS preview.
        /// </summary>
        public static int PreviewWidth = 180;
        public static int PreviewHeight = 256;
    }
}
