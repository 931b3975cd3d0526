/*
 * Runs whole job files through JobAnalyzer and PjlStripper: a PJL-wrapped PostScript job, a bare
 * PCL job, and an XPIF PJL header in front of a PostScript document. The shared AnalyzerJobs
 * writes each job file; this class owns it and deletes its folder in Dispose, which xUnit calls
 * after each test because it makes a new instance per test.
 */
using System;
using System.IO;
using Xunit;
using ZenmeBex.Analyzer;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using static ZenmeBex.Tests.Analyzer.AnalyzerJobs;

namespace ZenmeBex.Tests.Analyzer
{
    public class JobAnalyzerJobTests : IDisposable
    {
        private readonly AnalyzerJobs _jobs = new AnalyzerJobs();

        [Fact]
        public void AnalyzesAPjlPostScriptJob()
        {
            var data = Uel + "@PJL JOB NAME=\"Report\"\r\n@PJL SET RESOLUTION=600\r\n@PJL ENTER LANGUAGE=POSTSCRIPT\r\n"
                       + PostScript(1, "%%DocumentMedia: A4 595 842 80 white ()\n") + Uel + "@PJL EOJ\r\n" + Uel;

            var accounting = new JobAnalyzer().Analyze(_jobs.Job(data, Pdl.Ps3));

            // PostScript(1, ...) builds one black page and one colour page, and its DocumentMedia
            // line names A4; the PJL lines around it must not change those counts.
            Assert.Equal(new Accounting(PaperFormat.A4, 1, 0, 1, 2), accounting);
        }

        [Fact]
        public void AnalyzesAPclJob()
        {
            // In PCL, &l27A selects A3 paper and &l2X asks for two copies, so the two form-fed
            // pages give the 4 expected below.
            var data = "\u001bE\u001b&l27A\u001b&l2X\u001b&a1R" + "Page one\f" + "Page two\f" + "\u001bE";

            var accounting = new JobAnalyzer().Analyze(_jobs.Job(data, Pdl.Pcl5));

            Assert.Equal(new Accounting(PaperFormat.A3, 4, 0, 0, 4), accounting);
        }

        [Fact]
        public void StripsThePjlOfAJob()
        {
            var document = PostScript(0);
            var job = _jobs.Job(XpifHeader(3, "monochrome-grayscale", 21000, 29700, "POSTSCRIPT") + document, Pdl.Ps3);

            using (var input = File.OpenRead(job.DataFile))
            {
                var stripper = new PjlStripper(input);
                var stripped = stripper.Strip();

                // Only the UEL and the ENTER LANGUAGE line stay in front of the document; the JOB,
                // COMMENT and XCPT lines are dropped, and their XPIF values are read into PjlInfo
                // instead.
                Assert.Equal(Uel + "@PJL ENTER LANGUAGE=POSTSCRIPT\r\n" + document, Latin1.GetString(File.ReadAllBytes(stripped)));
                Assert.Equal(3, stripper.PjlInfo.Copies);
                // The header's 21000 by 29700 hundredths of a millimetre is 210 by 297 mm, which
                // is why A4 is expected.
                Assert.Equal(PaperFormat.A4, stripper.PjlInfo.Format);
                Assert.Equal("monochrome-grayscale", stripper.PjlInfo.Color);
                // Strip's output file is not one that AnalyzerJobs created, so the test deletes it
                // here.
                File.Delete(stripped);
            }
        }

        public void Dispose()
        {
            _jobs.Dispose();
        }
    }
}
