using System;
using System.IO;
using System.Text;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Tests.Analyzer
{
    /// <summary>
    /// Small PostScript, PCL and PJL jobs written to temporary files; the files are deleted on
    /// Dispose.
    /// </summary>
    internal sealed class AnalyzerJobs : IDisposable
    {
        public const string Uel = "\u001b%-12345X";

        private readonly string _dir = Path.Combine(Path.GetTempPath(), "zb-analyzer-" + Guid.NewGuid().ToString("N"));

        public AnalyzerJobs()
        {
            Directory.CreateDirectory(_dir);
        }

        public static Encoding Latin1 => Encoding.GetEncoding("iso-8859-1");

        public Job Job(string data, Pdl pdl)
        {
            return Job(Latin1.GetBytes(data), pdl);
        }

        public Job Job(byte[] data, Pdl pdl)
        {
            var file = Path.Combine(_dir, Guid.NewGuid().ToString("N") + ".job");
            File.WriteAllBytes(file, data);
            return new Job { Title = "Report", DataFile = file, Pdl = pdl };
        }

        /// <summary>
        /// A PostScript document with DSC page sections: one black page, then the colour pages.
        /// </summary>
        public static string PostScript(int colourPages, string setup = "")
        {
            var ps = new StringBuilder("%!PS-Adobe-3.0\n" + setup + "%%EndComments\n%%Page: 1 1\n0 0 0 setrgbcolor\n(Text) show showpage\n");
            for (var i = 0; i < colourPages; i++)
            {
                ps.Append($"%%Page: {i + 2} {i + 2}\n1 0 0 setrgbcolor\n(Red) show showpage\n");
            }
            return ps.Append("%%Trailer\n%%EOF\n").ToString();
        }

        /// <summary>
        /// A PJL header with Xerox XPIF settings (copies, colour effects, paper in hundredths of a
        /// millimetre) that enters the given language.
        /// </summary>
        public static string XpifHeader(int copies, string colourEffects, int width, int height, string language)
        {
            return Uel + "@PJL JOB\r\n" +
                   "@PJL COMMENT XRXbegin\r\n" +
                   "@PJL XCPT <?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n" +
                   "@PJL XCPT <!DOCTYPE xpif SYSTEM \"xpif-v02012.dtd\">\r\n" +
                   "@PJL XCPT <xpif version=\"1.0\" lang=\"en\">\r\n" +
                   "@PJL XCPT <job-template-attributes><copies syntax=\"integer\">" + copies + "</copies>\r\n" +
                   "@PJL XCPT <color-effects-type syntax=\"keyword\">" + colourEffects + "</color-effects-type>\r\n" +
                   "@PJL XCPT <media-col syntax=\"collection\"><media-size syntax=\"collection\"><x-dimension syntax=\"integer\">" + width + "</x-dimension>\r\n" +
                   "@PJL XCPT <y-dimension syntax=\"integer\">" + height + "</y-dimension></media-size></media-col></job-template-attributes>\r\n" +
                   "@PJL XCPT </xpif>\r\n" +
                   "@PJL COMMENT XRXend\r\n" +
                   "@PJL ENTER LANGUAGE=" + language + "\r\n";
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }
    }
}
