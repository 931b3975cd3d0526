/*
 * Pins down the rules by which JobAnalyzer combines a PJL header with the document it wraps. The
 * tests cover XPIF copies and colour effects, the order of sources for the paper size, and the
 * fact that nothing carries over between jobs on one analyzer. They also cover print data framed
 * in CDCA blocks, and a null result for jobs that cannot be analysed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using ZenmeBex.Analyzer;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using static ZenmeBex.Tests.Analyzer.AnalyzerJobs;

namespace ZenmeBex.Tests.Analyzer
{
    public class JobAnalyzerRuleTests : IDisposable
    {
        private readonly AnalyzerJobs _jobs = new AnalyzerJobs();

        [Theory]
        [InlineData(3, "", 1, 3, 3)]
        [InlineData(2, "", 3, 3, 3)]
        [InlineData(1, "monochrome-grayscale", 1, 2, 0)]
        public void PjlCopiesAndMonochromeChangeTheCounts(int pjlCopies, string colourEffects, int documentCopies, int blackWhite, int colour)
        {
            // Each document has one black page and one colour page. The case (2, "", 3) expects 3
            // and 3, so the document's NumCopies of 3 is used instead of the PJL's 2 rather than
            // multiplied to 6. With monochrome-grayscale the colour page counts as black, giving 2
            // and 0.
            var data = XpifHeader(pjlCopies, colourEffects, 21000, 29700, "POSTSCRIPT")
                       + PostScript(1, $"%%BeginSetup\n<< /NumCopies {documentCopies} >> setpagedevice\n%%EndSetup\n");

            var accounting = new JobAnalyzer().Analyze(_jobs.Job(data, Pdl.Ps3));

            Assert.Equal(blackWhite, accounting.BlackwhiteImpression);
            Assert.Equal(colour, accounting.StandardColourImpression);
            // Every impression is counted as its own sheet in these cases.
            Assert.Equal(blackWhite + colour, accounting.Sheets);
        }

        [Fact]
        public void AJobWithoutPjlTakesNothingFromTheJobBefore()
        {
            var analyzer = new JobAnalyzer();
            analyzer.Analyze(_jobs.Job(XpifHeader(3, "", 21000, 29700, "POSTSCRIPT") + PostScript(1, ""), Pdl.Ps3));

            var second = analyzer.Analyze(_jobs.Job(PostScript(1, ""), Pdl.Ps3));

            // If the first job's 3 PJL copies carried over, the second job would count more sheets
            // than the same job does on a fresh analyzer.
            Assert.Equal(new JobAnalyzer().Analyze(_jobs.Job(PostScript(1, ""), Pdl.Ps3)).Sheets, second.Sheets);
        }

        [Theory]
        [InlineData("%%DocumentMedia: Letter 612 792 75 white ()\n", "", Pdl.Ps3, PaperFormat.Letter)]
        [InlineData("<< /PageSize [842 1191] >> setpagedevice\n", "", Pdl.Ps3, PaperFormat.A3)]
        [InlineData("", "xpif", Pdl.Ps3, PaperFormat.A3)]
        [InlineData("", "", Pdl.Ps3, PaperFormat.Unknown)]
        [InlineData("", "", Pdl.Pcl5, PaperFormat.A4)]
        public void ThePaperComesFromTheDocumentThenThePjlThenTheLanguage(string setup, string header, Pdl pdl, PaperFormat expected)
        {
            // The cases trace the order of sources. DocumentMedia gives Letter, and a PageSize of
            // 842 by 1191 points gives A3. XPIF's 29700 by 42000 hundredths of a millimetre gives
            // A3 only when the document names no size. A PostScript job with neither gives
            // Unknown, and a PCL job with no page size command gives A4.
            var document = pdl == Pdl.Ps3 ? PostScript(0, setup) : "\u001bEPage\f";
            var data = header == "xpif" ? XpifHeader(1, "", 29700, 42000, "POSTSCRIPT") + document : document;

            var accounting = new JobAnalyzer().Analyze(_jobs.Job(data, pdl));

            Assert.Equal(expected, accounting.Format);
        }

        [Fact]
        public void AnalyzesTheDataOfACdcaJob()
        {
            var data = new List<byte>();
            data.AddRange(CdcaBlock(0x00, 1, new byte[0]));
            // Only this middle block has flag 2. Its payload is a 0xFF byte followed by a document
            // with one black and one colour page, which gives the counts; with no DocumentMedia
            // line, the paper is Unknown.
            data.AddRange(CdcaBlock(0x02, 2, new byte[] { 0xFF }.Concat(Latin1.GetBytes(PostScript(1))).ToArray()));
            data.AddRange(CdcaBlock(0x00, 19, new byte[0]));

            var accounting = new JobAnalyzer().Analyze(_jobs.Job(data.ToArray(), Pdl.Ps3));

            Assert.Equal(new Accounting(PaperFormat.Unknown, 1, 0, 1, 2), accounting);
        }

        [Theory]
        [InlineData(true, Pdl.Pdf)]
        [InlineData(false, Pdl.Ps3)]
        public void AJobThatCannotBeAnalyzedGivesNoAccounting(bool fileExists, Pdl pdl)
        {
            var job = _jobs.Job(PostScript(1), pdl);
            if (!fileExists)
            {
                File.Delete(job.DataFile);
            }

            // Both cases expect null: a PDF job whose file exists, and a PostScript job whose file
            // has been deleted.
            Assert.Null(new JobAnalyzer().Analyze(job));
        }

        /// <summary>
        /// magic CD CA, a byte (0x10, as the start of a CDCA file has it), the flag (2 = print
        /// data), the type, the data size, the block size, ten timestamp bytes and the payload.
        /// </summary>
        private static IEnumerable<byte> CdcaBlock(byte flag, ushort type, byte[] payload)
        {
            // Type and payload length are written high byte first, so type 19 becomes 0x00 0x13.
            // The byte casts keep only the low 16 bits of the length, so a payload over 65535
            // bytes would be framed with a wrong size. With the ten timestamp bytes, every header
            // is 20 bytes long.
            var block = new List<byte> { 0xCD, 0xCA, 0x10, flag, (byte)(type >> 8), (byte)type, 0, 0, (byte)(payload.Length >> 8), (byte)payload.Length };
            block.AddRange(new byte[10]);
            block.AddRange(payload);
            return block;
        }

        public void Dispose()
        {
            _jobs.Dispose();
        }
    }
}
