/*
 * Serializes the whole overall report with Json.NET, its computed counts and status included, to a
 * .json file beside the given name.
 */
using System.IO;
using Newtonsoft.Json;

namespace ZenmeBex.ScanBackend.Reports
{
    class JsonReportGenerator : IReportGenerator
    {
        public string Generate(string filename, ScanOverallReport report)
        {
            var result = Path.ChangeExtension(filename, "json");

            using (var sw = new StreamWriter(result))
            {
                var writer = new JsonTextWriter(sw);
                new JsonSerializer().Serialize(writer, report);
            }

            return result;
        }
    }
}
