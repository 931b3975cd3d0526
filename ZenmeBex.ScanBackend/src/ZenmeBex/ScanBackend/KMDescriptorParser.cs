/*
 * Builds a Descriptor from a _2.kmcf XML descriptor and a matching JSON parameter file.
 * FindDescriptorFile loads the XML into _descriptor. ParseParameters then builds the JSON file
 * name from the Session and JobID values, loads that file and keeps its DeviceIP entry in
 * _deviceIp. The overridden user, flow and device lookups read the XML or _deviceIp instead of
 * numeric ids from the map, relying on the base Parse to call them after ParseParameters.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace ZenmeBex.ScanBackend
{
    public class KMDescriptorParser : AbstractDescriptorParser
    {
        private const string ParameterFolder = "zenmebex\\sessions";
        private const string FileName = "_2.kmcf";

        private XElement _descriptor;
        private string _deviceIp;

        public KMDescriptorParser(IAuthenticationService service, IScanFlowRepository flowRepo, IDeviceRepository devRepo) 
           : base(service, flowRepo, devRepo) { }

        protected override User ParseUser()
        {
            var name = ReadValue("User", "Name");

            return AuthService.Login(new Credential(CredentialType.Login, name));
        }

        protected override IDictionary<string, string> ParseParameters()
        {
            var session = ReadValue("Session");
            var jobId = ReadValue("JobInformation", "BasicInformation", "JobID");
            // For example, Session ID "s1" and JobID "7" give "s1-7.json" inside the sessions
            // folder.
            var parameterFilePath = ResolveParameterFile($"{session}-{jobId}.json");

            if (!File.Exists(parameterFilePath))
            {
                throw new Exception($"Missing file {parameterFilePath} - have to wait until parameter files is created..");
            }

            IDictionary<string, string> settings = new JsonSerializer().Deserialize<IDictionary<string, string>>(new JsonTextReader(new StreamReader(parameterFilePath)));

            // Throws KeyNotFoundException if the file has no DeviceIP. The entry is removed so
            // that it does not appear among the descriptor's parameters.
            _deviceIp = settings["DeviceIP"];
            settings.Remove("DeviceIP");

            return settings;
        }

        public static string ResolveParameterFile(string fileName)
        {
            // Both paths are made full before the prefix check, so a name like "..\\x.json" that
            // resolves outside the sessions folder is rejected.
            var baseFolder = Path.GetFullPath(Path.Combine(Path.GetTempPath(), ParameterFolder));
            var path = Path.GetFullPath(Path.Combine(baseFolder, fileName));
            var prefix = baseFolder.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

            if (!path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception($"Parameter file {fileName} is not located in {baseFolder}");
            }

            return path;
        }

        private string ReadValue(string element)
        {
            return ReadValue(element, "ID");
        }

        /// <summary>
        /// Walks child elements by name, starting from the root. Any missing step yields an empty
        /// string rather than null.
        /// </summary>
        private string ReadValue(params string[] elements)
        {
            var descr = _descriptor;

            foreach (var element in elements)
            {
                descr = descr.Element(element);

                if (descr == null)
                {
                    return string.Empty;
                }
            }

            return descr.Value;
        }

        protected override Device ParseDevice()
        {
            return DeviceRepository.GetByIp(_deviceIp, true);
        }

        protected override ScanFlow ParseFlow()
        {
            // Drops the first character of the ticket ID, e.g. "F12" gives 12. An empty ID makes
            // Substring throw, and a non-numeric remainder makes long.Parse throw.
            var id = long.Parse(ReadValue("JobTicket").Substring(1));

            return FlowRepository.Get(id);
        }

        protected override bool FindDescriptorFile(IEnumerable<string> files)
        {
            // The match is case-sensitive and takes the first file whose name ends in _2.kmcf.
            var descriptorFile = files.FirstOrDefault(e => e.EndsWith(FileName));

            if (descriptorFile != null)
            {
                _descriptor = XElement.Load(descriptorFile);
            }

            return _descriptor != null;
        }
    }
}
