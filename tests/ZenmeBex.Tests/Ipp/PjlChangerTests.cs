/*
 * Runs PjlChanger over small jobs in memory and compares the output text. One set of cases checks
 * how PJL SET lines are changed, added or left alone for copies, sides and colour. Another checks
 * how the duplex setting inside the PCL, PCL XL or PostScript document is changed for the language
 * named in the ENTER line. The last cases check that other bytes survive and that a job without
 * PJL gets no header added.
 */
using System;
using System.IO;
using Xunit;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Ipp;

namespace ZenmeBex.Tests.Ipp
{
    public class PjlChangerTests : IDisposable
    {
        private const string Enter = "@PJL ENTER LANGUAGE=PCL\r\n";
        private const string Pcl = "\u001bEHello\f";

        private readonly TestJobs _jobs = new TestJobs();

        /// <summary>
        /// The job goes through a temporary file, because PjlChanger reads the copy's data file.
        /// The output is decoded as Latin-1 so every byte maps to one character.
        /// </summary>
        private string Change(string job, PrintOptions options, Pdl pdl = Pdl.Unknown)
        {
            var copy = _jobs.Copy(job, new Device(), pdl);
            using (var output = new MemoryStream())
            {
                new PjlChanger(output).Process(copy, options);
                return TestJobs.Latin1.GetString(output.ToArray());
            }
        }

        /// <summary>
        /// Cases: COPIES is reset to 1 and QTY is added; spaces around "=" are accepted; OneSided
        /// turns DUPLEX off and keeps BINDING; Monochrome turns RENDERMODE to GRAYSCALE; Color
        /// turns PLANESINUSE to 3; a header without a colour line gets RENDERMODE=COLOR after its
        /// own lines; nothing selected leaves the header alone.
        /// </summary>
        [Theory]
        [InlineData("@PJL SET COPIES=2\r\n", 3, SidesOption.NotSelected, ColorOption.NotSelected, "@PJL SET COPIES=1\r\n@PJL SET QTY=3\r\n")]
        [InlineData("@PJL SET QTY = 2\r\n", 3, SidesOption.NotSelected, ColorOption.NotSelected, "@PJL SET QTY=3\r\n")]
        [InlineData("@PJL SET DUPLEX=ON\r\n@PJL SET BINDING=LONGEDGE\r\n", 0, SidesOption.OneSided, ColorOption.NotSelected, "@PJL SET DUPLEX=OFF\r\n@PJL SET BINDING=LONGEDGE\r\n")]
        [InlineData("@PJL SET RENDERMODE=COLOR\r\n", 0, SidesOption.NotSelected, ColorOption.Monochrome, "@PJL SET RENDERMODE=GRAYSCALE\r\n")]
        [InlineData("@PJL SET PLANESINUSE=1\r\n", 0, SidesOption.NotSelected, ColorOption.Color, "@PJL SET PLANESINUSE=3\r\n")]
        [InlineData("@PJL SET ORIENTATION=PORTRAIT\r\n", 0, SidesOption.NotSelected, ColorOption.Color, "@PJL SET ORIENTATION=PORTRAIT\r\n@PJL SET RENDERMODE=COLOR\r\n")]
        [InlineData("@PJL SET QTY=2\r\n@PJL SET DUPLEX=ON\r\n", 0, SidesOption.NotSelected, ColorOption.NotSelected, "@PJL SET QTY=2\r\n@PJL SET DUPLEX=ON\r\n")]
        public void TheHeaderIsBroughtInLineWithTheOptions(string header, int copies, SidesOption sides, ColorOption color, string expected)
        {
            var options = new PrintOptions { Copies = copies, Sides = sides, Color = color };

            var changed = Change(TestJobs.Uel + "@PJL JOB\r\n" + header + Enter + Pcl, options);

            Assert.Equal(TestJobs.Uel + "@PJL JOB\r\n" + expected + Enter + Pcl, changed);
        }

        /// <summary>
        /// With Pdl.Unknown the document language is taken from the ENTER line. The PCL XL case
        /// changes two bytes of the stream, and short edge sets both Duplex and Tumble to true in
        /// PostScript.
        /// </summary>
        [Theory]
        [InlineData("PCL", "\u001bE\u001b&l0SHello\f", SidesOption.TwoSidedLongEdge, "\u001bE\u001b&l1SHello\f")]
        [InlineData("PCLXL", ") HP-PCL XL\r\n\u00c0\u0000\u00f8\u0034\u0043", SidesOption.TwoSidedLongEdge, ") HP-PCL XL\r\n\u00c0\u0001\u00f8\u0035\u0043")]
        [InlineData("POSTSCRIPT", "%!PS\n<< /Duplex false /Tumble false >> setpagedevice\n", SidesOption.TwoSidedShortEdge, "%!PS\n<< /Duplex true /Tumble true >> setpagedevice\n")]
        public void TheDocumentGetsTheSidesInItsOwnLanguage(string language, string document, SidesOption sides, string expected)
        {
            var header = TestJobs.Uel + "@PJL JOB\r\n@PJL ENTER LANGUAGE=" + language + "\r\n";

            var changed = Change(header + document, new PrintOptions { Sides = sides });

            // In the expected output the header gets DUPLEX=ON and the binding for the chosen
            // sides inserted just before the ENTER line.
            Assert.Equal(header.Replace("\r\n@PJL ENTER", "\r\n@PJL SET DUPLEX=ON\r\n@PJL SET BINDING=" + (sides == SidesOption.TwoSidedShortEdge ? "SHORTEDGE" : "LONGEDGE") + "\r\n@PJL ENTER") + expected, changed);
        }

        [Fact]
        public void RewritingPostScriptSidesKeepsItsOtherBytes()
        {
            // The bytes above 127 must survive the rewrite unchanged, so the job text is handled
            // byte for byte.
            var document = "%!PS\n<< /Duplex false >> setpagedevice\n(Caf\u00e9 \u00a9 \u00ff) show showpage\n";

            // There is no PJL and no ENTER line, so the language comes from the Pdl given to the
            // copy.
            var changed = Change(document, new PrintOptions { Sides = SidesOption.TwoSidedLongEdge }, Pdl.Ps3);

            Assert.Equal(document.Replace("/Duplex false", "/Duplex true"), changed);
        }

        [Fact]
        public void AJobWithoutPjlGetsNoHeader()
        {
            var changed = Change("\u001bE\u001b&l0SHello\f", new PrintOptions { Copies = 2, Sides = SidesOption.TwoSidedShortEdge }, Pdl.Pcl5);

            // No PJL header is added, yet the PCL simplex setting is still changed to short edge;
            // the copies do not show up in the output.
            Assert.Equal("\u001bE\u001b&l2SHello\f", changed);
        }

        public void Dispose()
        {
            _jobs.Dispose();
        }
    }
}
