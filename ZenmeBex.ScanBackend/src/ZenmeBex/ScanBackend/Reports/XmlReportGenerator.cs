/*
 * Produces XML by serializing the overall report to JSON and then letting Json.NET convert that
 * JSON into an XML document under a Report root.
 */
using System.IO;
using Newtonsoft.Json;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.ScanBackend.Reports
{
    class XmlReportGenerator : IReportGenerator
    {
        public string Generate(string filename, ScanOverallReport report)
        {
            var result = Path.ChangeExtension(filename, "xml");

            File.WriteAllText(result, PrepareXml(report));

            return result;
        }

        private string PrepareXml(ScanOverallReport report)
        {
            var result = string.Empty;

            using (var sw = new StringWriter())
            {
                var writer = new JsonTextWriter(sw);
                new JsonSerializer().Serialize(writer, report);
                // Each JSON property becomes an element, so list items such as Reports appear as
                // repeated elements with the same name.
                result = JsonConvert.DeserializeXNode(sw.ToString(),"Report").ToString();
            }
            return result;
        }
    }
}
