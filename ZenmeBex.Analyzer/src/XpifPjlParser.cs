/*
 * Pulls job settings out of XPIF XML carried in PJL XCPT lines. Parse takes the text after each
 * "@PJL XCPT" line start, drops lines starting with a DOCTYPE declaration, joins the rest into
 * Xpif and loads it as one XML document; Info stays null when no such lines exist or the XML fails
 * to load.
 */
using System.Xml;
using System.Text;
using System.Text.RegularExpressions;
using ZenmeBex.Contracts.Enums;
using NLog;
using System.Linq;

namespace ZenmeBex.Analyzer
{
    public class XpifPjlParser
    {
        private StringBuilder Xpif { get; set; }
        
        public PjlInfo Info { get; set; }

        private Logger _log = LogManager.GetCurrentClassLogger();

        public XpifPjlParser()
        {
            Xpif = new StringBuilder();
        }

        public void Parse(string pjl)
        {
            var regex = new Regex(@"^@PJL\s+XCPT\s+(?<xpif>.*?)$", RegexOptions.Multiline);
            var result = regex.Matches(pjl);
            if (result.Count > 0)
            {
                _log.Trace("Found {0} lines of XPIF headers.", result.Count);
                var xpifs= (from Match match in result select match.Groups["xpif"].ToString()).Where(line => !line.StartsWith("<!DOCTYPE"));
                foreach (var line in xpifs)
                {
                    // Xpif is only appended to, so a second Parse on the same instance would load
                    // both texts together.
                    Xpif.Append(line);
                }
                LoadXpifData();
            }
        }

        /// <summary>
        /// Any failure is logged and swallowed; if it happens after Info is created, Info keeps its
        /// defaults plus whatever was set before the failure.
        /// </summary>
        private void LoadXpifData()
        {
            var doc = new XmlDocument();
            try
            {
                doc.LoadXml(Xpif.ToString());
                Info = new PjlInfo();

                // Dimensions are divided by 100 before matching, so 21000 becomes 210; a missing
                // element gives 0.
                var x = double.Parse(InnerText(doc, "//x-dimension", "0")) / 100;
                var y = double.Parse(InnerText(doc, "//y-dimension", "0")) / 100;

                Info.Format = PaperFormatHelper.Parse(x, y);

                Info.Copies = int.Parse(InnerText(doc, "//copies", "1"));
                Info.Sides = InnerText(doc, "//sides", "");
                Info.Color = InnerText(doc, "//color-effects-type", "");

                _log.Trace("Found XPIF info: (x: {0}, y: {1}), {2}", x, y, Info);
            }
            catch
            {
                _log.Warn("Invalid XPIF XML.");
            }
        }

        /// <summary>
        /// The "//" paths pick the first matching element anywhere in the document.
        /// </summary>
        private static string InnerText(XmlNode doc, string xpath, string defaultValue = "")
        {
            var node = doc.SelectSingleNode(xpath);
            if (node == null)
            {
                return defaultValue;
            }

            return node.InnerText;
        }
    }
}
