using System.IO;
using System.IO.Compression;
using System.Linq;
using BitMiracle.LibTiff.Classic;
using Xunit;
using ZenmeBex.Ocr.Model;

namespace ZenmeBex.Tests.Ocr
{
    /// <summary>
    /// The other output formats, the image compression of PDFs, and a format that can't be made.
    /// </summary>
    public class ExportBranchTests : OcrTestBase
    {
        [Fact]
        public void WritesAWordDocument()
        {
            var scan = WritePdf("scan.pdf", TextPage("Minutes of the meeting"), TextPage("Next meeting in May"));

            var result = RunDone(new TaskSettings { OutputFormat = OutputFormat.DocX, OcrLanguage = "eng" }, scan);

            var file = Assert.Single(result.ResultFiles);
            Assert.EndsWith(".docx", file.Path);
            using (var zip = ZipFile.OpenRead(file.Path))
            using (var reader = new StreamReader(zip.GetEntry("word/document.xml").Open()))
            {
                var document = reader.ReadToEnd();
                Assert.Contains("Minutes of the meeting", document);
                Assert.Contains("Next meeting in May", document);
                Assert.Contains("w:type=\"page\"", document);
            }
        }

        [Fact]
        public void WritesAMultiPageTiffWithTheAskedCompression()
        {
            var scan = WritePdf("scan.pdf", TextPage("Page one"), TextPage("Page two"));

            var result = RunDone(new TaskSettings { OutputFormat = OutputFormat.Tiff, TiffSettings = new TiffSettings { Compression = TiffCompression.CCITT4 } }, scan);

            var file = Assert.Single(result.ResultFiles);
            Assert.EndsWith(".tiff", file.Path);
            using (var tiff = Tiff.Open(file.Path, "r"))
            {
                Assert.Equal(2, tiff.NumberOfDirectories());
                Assert.Equal(Compression.CCITTFAX4, (Compression)tiff.GetField(TiffTag.COMPRESSION)[0].ToInt());
            }
        }

        [Fact]
        public void StoresPdfImagesAsJpegWhenAsked()
        {
            var scan = WritePdf("scan.pdf", TextPage("Photo page"));
            var compression = new PdfCompressionSettings { StandardSettings = new StandardSettings { ImageEncoding = ImageEncoding.Jpeg, ImageQuality = 60 } };

            var result = RunDone(new TaskSettings { OutputFormat = OutputFormat.Pdf, PdfSettings = new PdfSettings { Format = PdfFormat.v_1_7, CompressionSettings = compression } }, scan);

            var images = Run("pdfimages", "-list \"" + Assert.Single(result.ResultFiles).Path + "\"");
            Assert.Contains(" jpeg ", images);
        }

        [Fact]
        public void ReducesThePdfWithTheReducerAndKeepsItsText()
        {
            var scan = WritePdf("scan.pdf", TextPage("Reduced copy"));
            var compression = new PdfCompressionSettings { UsePdfReducer = true, PdfReducerSettings = new PdfReducerSettings { DownscaleResolution = 100 } };

            var result = RunDone(new TaskSettings { OutputFormat = OutputFormat.SearchablePdf, OcrLanguage = "eng", PdfSettings = new PdfSettings { Format = PdfFormat.v_1_7, CompressionSettings = compression } }, scan);

            var file = Assert.Single(result.ResultFiles);
            Assert.Contains("Reduced copy", PdfText(file.Path));
            var image = Run("pdfimages", "-list \"" + file.Path + "\"").Split('\n')[2].Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal("100", image[12]);
            Assert.False(File.Exists(file.Path + ".temp.pdf"));
        }

        [Fact]
        public void FailsATaskForAnOutputItCannotMakeAndStillCallsBack()
        {
            var scan = WritePdf("scan.pdf", TextPage("Sheet"));

            var task = RunTask(new TaskSettings { OutputFormat = OutputFormat.XlsX }, scan);

            Assert.Equal(Status.ProcessingFailed, task.Status);
            Assert.Contains("XlsX", Assert.Single(task.Errors));
            Assert.Null(task.Result);
        }
    }
}
