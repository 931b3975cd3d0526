// Stand-in for the FileInfoCOM component: reads pages, colour, copies and paper from PostScript.
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace FileInfoCOM
{
    /// <summary>
    /// Pages are the DSC %%Page: sections, or the showpage calls when the job has no %%Page:
    /// comments. A page is colour when it sets a non-grey RGB or CMYK colour or draws a colour
    /// image. Copies come from /NumCopies or /#copies, the paper from %%DocumentMedia or the first
    /// /PageSize.
    /// </summary>
    internal class PostScriptReader
    {
        private static readonly Regex Rgb = new Regex(@"(-?[\d.]+)\s+(-?[\d.]+)\s+(-?[\d.]+)\s+setrgbcolor\b");
        private static readonly Regex Cmyk = new Regex(@"(-?[\d.]+)\s+(-?[\d.]+)\s+(-?[\d.]+)\s+-?[\d.]+\s+setcmykcolor\b");
        private static readonly Regex ColourImage = new Regex(@"\bcolorimage\b");
        private static readonly Regex Copies = new Regex(@"/(NumCopies|#copies)\s+(\d+)");
        private static readonly Regex Media = new Regex(@"^%%DocumentMedia:\s*(\S+)\s+([\d.]+)\s+([\d.]+)");
        private static readonly Regex PageSize = new Regex(@"/PageSize\s*\[\s*([\d.]+)\s+([\d.]+)\s*\]");
        private static readonly Regex ShowPage = new Regex(@"(?<![/\w])showpage\b");

        private readonly Stream _stream;

        public PostScriptReader(Stream stream)
        {
            _stream = stream;
        }

        public JobFacts Read()
        {
            var bySections = new JobFacts();
            var byShowPage = new JobFacts();
            var copies = 1;
            var hasSections = false;
            var inSection = false;
            var sectionColour = false;
            var showPageColour = false;
            string mediaName = null;
            double width = 0, height = 0;

            var reader = new StreamReader(_stream, Encoding.GetEncoding("iso-8859-1"));
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                if (line.StartsWith("%%Page:") || line.StartsWith("%%Trailer") || line.StartsWith("%%EOF"))
                {
                    if (inSection)
                    {
                        bySections.AddPage(sectionColour, copies);
                    }
                    inSection = line.StartsWith("%%Page:");
                    hasSections |= inSection;
                    sectionColour = false;
                    continue;
                }
                var media = Media.Match(line);
                if (media.Success && mediaName == null)
                {
                    mediaName = media.Groups[1].Value;
                    width = Number(media.Groups[2].Value);
                    height = Number(media.Groups[3].Value);
                }
                if (line.StartsWith("%"))
                {
                    continue;
                }
                foreach (Match match in Copies.Matches(line))
                {
                    copies = int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture);
                }
                var pageSize = PageSize.Match(line);
                if (pageSize.Success && width <= 0)
                {
                    width = Number(pageSize.Groups[1].Value);
                    height = Number(pageSize.Groups[2].Value);
                }
                if (IsColour(line))
                {
                    sectionColour = true;
                    showPageColour = true;
                }
                foreach (Match unused in ShowPage.Matches(line))
                {
                    byShowPage.AddPage(showPageColour, copies);
                    showPageColour = false;
                }
            }
            if (inSection)
            {
                bySections.AddPage(sectionColour, copies);
            }

            var result = hasSections ? bySections : byShowPage;
            result.Copies = copies;
            result.SetPaperInPoints(mediaName, width, height);
            return result;
        }

        private static bool IsColour(string line)
        {
            return Rgb.Matches(line).Cast<Match>().Any(m => Number(m.Groups[1].Value) != Number(m.Groups[2].Value) || Number(m.Groups[2].Value) != Number(m.Groups[3].Value))
                || Cmyk.Matches(line).Cast<Match>().Any(m => Number(m.Groups[1].Value) != 0 || Number(m.Groups[2].Value) != 0 || Number(m.Groups[3].Value) != 0)
                || ColourImage.IsMatch(line);
        }

        private static double Number(string value)
        {
            double result;
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : 0;
        }
    }
}
