using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using ZenmeBex.Contracts;
using System.Linq;

namespace ZenmeBex.ScanBackend.DescriptorParsers
{
    /// <summary>
    /// Reads a ".hp" JSON descriptor, optionally merged with a parameter file named by its
    /// ParameterFileKey key ("parameterFile").
    /// </summary>
    class HpDescriptorParser : AbstractDescriptorParser
    {
        public HpDescriptorParser(IAuthenticationService service, IScanFlowRepository flowRepo, IDeviceRepository devRepo) : base(service, flowRepo, devRepo)
        {
        }

        protected IDictionary<string, string> _ids;

        /// <summary>
        /// Key of the descriptor entry that names the parameter file.
        /// </summary>
        public virtual string ParameterFileKey => "parameterFile";

        protected override IDictionary<string, string> ParseParameters()
        {
            if (_ids.ContainsKey(ParameterFileKey))
            {
                string sessions = Path.GetFullPath(Path.Combine(Path.GetTempPath(), "zenmebex\\sessions"));
                string paraFile = Path.GetFullPath(Path.Combine(sessions, _ids[ParameterFileKey]));
                // The full path is resolved first, so a name that leaves the sessions folder fails
                // the prefix test and is ignored. The trailing separator stops a sibling folder
                // sharing the name prefix from matching.
                string sessionsPrefix = sessions.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                if (paraFile.StartsWith(sessionsPrefix, StringComparison.OrdinalIgnoreCase) && File.Exists(paraFile))
                {
                    Dictionary<string, string> dict = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(paraFile));
                    // Union compares whole key/value pairs; a key in both with different values
                    // appears twice, so entries are grouped by key and the descriptor's value is kept.
                    _ids = _ids.Union(dict).GroupBy(k => k.Key).ToDictionary(g => g.Key, g => g.First().Value);
                }
                // Removed whether or not the file was read, so the key never reaches the returned
                // parameters.
                _ids.Remove(ParameterFileKey);
            }

            return _ids;
        }

        protected override bool FindDescriptorFile(IEnumerable<string> files)
        {
            string file = files.FirstOrDefault(e => e.EndsWith(".hp", StringComparison.InvariantCultureIgnoreCase));
            if (file == null)
            {
                return false;
            }
            // A file holding JSON null yields null and counts as not found.
            _ids = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(file));
            return _ids != null;
        }
    }
}
