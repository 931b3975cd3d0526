/*
 * Runs tasks whose PdfSettings ask for redaction, a watermark with metadata, PDF/A, a password or
 * a signature, and checks what each produces. Each test writes a scan, runs it with RunDone and
 * takes the one result file that Assert.Single allows. It then inspects that file with the poppler
 * tools (pdftotext through PdfText, pdfinfo, pdfsig) or by reading its raw bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;
using ZenmeBex.Ocr.Model;

namespace ZenmeBex.Tests.Ocr
{
    /// <summary>
    /// PdfPostProcessing of the PDFs a task writes: redaction, watermark and metadata, PDF/A,
    /// password and signature.
    /// </summary>
    public class PostProcessingTests : OcrTestBase
    {
        [Fact]
        public void RedactsTheTextItFinds()
        {
            var scan = WritePdf("scan.pdf", TextPage("Patient Miller", "Diagnosis confidential"));
            // A text redaction of "Miller": the assertions expect only the matched word to vanish,
            // while the second line of the page survives OCR intact.
            var redaction = new PdfRedactionSettings { RedactionType = RedactionType.Text, TargetExpression = "Miller" };

            var result = RunDone(new TaskSettings
            {
                OutputFormat = OutputFormat.SearchablePdf,
                OcrLanguage = "eng",
                PdfSettings = new PdfSettings { Format = PdfFormat.v_1_7, RedactionSettings = new List<PdfRedactionSettings> { redaction } }
            }, scan);

            // Assert.Single fails unless the task wrote exactly one file, and it yields that file
            // for the text check.
            var text = PdfText(Assert.Single(result.ResultFiles).Path);
            Assert.DoesNotContain("Miller", text);
            Assert.Contains("Diagnosis confidential", text);
        }

        [Fact]
        public void StampsAWatermarkAndWritesTheMetadata()
        {
            var scan = WritePdf("scan.pdf", TextPage("Contract"), TextPage("Annex"));
            // "[pages]" is a placeholder: the assertion below expects it to become 2, the page
            // count of this two-page scan.
            var metadata = new Dictionary<string, string> { { "title", "Signed contract" }, { "pagecount", "[pages]" } };

            var result = RunDone(new TaskSettings
            {
                OutputFormat = OutputFormat.Pdf,
                PdfSettings = new PdfSettings { Format = PdfFormat.v_1_7, Metadata = metadata, WatermarkSettings = new PdfWatermarkSettings { WatermarkText = "COPY", TextSize = 30 } }
            }, scan);

            var file = Assert.Single(result.ResultFiles).Path;
            // OutputFormat.Pdf runs no OCR, so the test expects the pages to hold no extractable
            // text and the watermark to be all that pdftotext finds.
            Assert.Equal("COPY", PdfText(file).Trim());
            // -custom makes pdfinfo list custom keys too, so the "pagecount" entry appears next to
            // the title.
            var info = Run("pdfinfo", "-custom \"" + file + "\"");
            Assert.Contains("Signed contract", info);
            Assert.Matches(@"pagecount:\s+2", info);
        }

        [Fact]
        public void ConvertsToPdfAAndKeepsTheMetadata()
        {
            var scan = WritePdf("scan.pdf", TextPage("Archive copy"));

            var result = RunDone(new TaskSettings
            {
                OutputFormat = OutputFormat.SearchablePdf,
                OcrLanguage = "eng",
                PdfSettings = new PdfSettings { Format = PdfFormat.PDF_A_2B, Metadata = new Dictionary<string, string> { { "author", "Records office" } } }
            }, scan);

            var file = Assert.Single(result.ResultFiles).Path;
            // The PDF/A-2b conformance mark is searched for in the file's raw text, where the XMP
            // metadata carries it.
            Assert.Contains("pdfaid:part='2'", File.ReadAllText(file));
            Assert.Contains("Records office", Run("pdfinfo", "\"" + file + "\""));
            Assert.Contains("Archive copy", PdfText(file));
        }

        [Fact]
        public void EncryptsWithThePassword()
        {
            var scan = WritePdf("scan.pdf", TextPage("Salary statement"));

            var result = RunDone(new TaskSettings
            {
                OutputFormat = OutputFormat.SearchablePdf,
                OcrLanguage = "eng",
                PdfSettings = new PdfSettings { Format = PdfFormat.v_1_7, Password = "s3cret" }
            }, scan);

            var file = Assert.Single(result.ResultFiles).Path;
            // Without the user password, pdftotext gets none of the encrypted page text.
            Assert.DoesNotContain("Salary", PdfText(file));
            // -upw opens the file with the user password; pdfinfo then names the encryption, which
            // must be AES-256.
            Assert.Contains("AES-256", Run("pdfinfo", "-upw s3cret \"" + file + "\""));
            Assert.Contains("Salary statement", Run("pdftotext", "-upw s3cret \"" + file + "\" -"));
        }

        [Fact]
        public void SignsWithTheCertificate()
        {
            // Mono reads PKCS#12 files with the older (3DES) encryption only.
            Run("openssl", "req -x509 -newkey rsa:2048 -nodes -days 2 -subj /CN=Scan-Signer -keyout \"" + PathOf("key.pem") + "\" -out \"" + PathOf("cert.pem") + "\"");
            // The export password "pw" must match CertificatePassword below, or the signer cannot
            // open the key.
            Run("openssl", "pkcs12 -export -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1 -passout pass:pw -inkey \"" + PathOf("key.pem") + "\" -in \"" + PathOf("cert.pem") + "\" -out \"" + PathOf("signer.p12") + "\"");
            var scan = WritePdf("scan.pdf", TextPage("Order confirmation"));
            // Certificate takes a file URI, not a plain path, hence the Uri conversion.
            var signature = new PdfSignatureSettings
            {
                Certificate = new Uri(PathOf("signer.p12")).AbsoluteUri,
                CertificatePassword = "pw",
                Reason = "Approved",
                Visible = true,
                HorizontalAlignment = HAlignment.Right
            };

            var result = RunDone(new TaskSettings { OutputFormat = OutputFormat.Pdf, PdfSettings = new PdfSettings { Format = PdfFormat.v_1_7, SignatureSettings = signature } }, scan);

            // pdfsig reports the signer's common name, which is the /CN given to openssl req
            // above, and whether the signature verifies.
            var check = Run("pdfsig", "\"" + Assert.Single(result.ResultFiles).Path + "\"");
            Assert.Contains("Scan-Signer", check);
            Assert.Contains("Signature is Valid", check);
        }
    }
}
