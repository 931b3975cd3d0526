/*
 * Finds the first .json file among the given files, reads it as a flat string-to-string map of
 * scan parameters, and builds the source device from those parameters. FindDescriptorFile must run
 * before ParseParameters, since it stores the path that ParseParameters reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.ScanBackend.DescriptorParsers
{
    public class JsonDescriptorParser : AbstractDescriptorParser
    {
        public JsonDescriptorParser(IAuthenticationService service, IScanFlowRepository flowRepo, IDeviceRepository deviceRepo) : base(service, flowRepo, deviceRepo)
        {
        }

        private string _descriptor;

        protected override IDictionary<string, string> ParseParameters()
        {
            // Stays null when no descriptor was found or the file no longer exists.
            IDictionary<string, string> result = null;

            if (_descriptor != null && File.Exists(_descriptor))
            {
                result = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(_descriptor));
            }

            return result;
        }

        protected override bool FindDescriptorFile(IEnumerable<string> files)
        {
            _descriptor = files.FirstOrDefault(e => e.EndsWith(".json", StringComparison.InvariantCultureIgnoreCase));
            return _descriptor != null;
        }

        protected override Device ParseDevice()
        {
            // MFD Device
            Device device = new Device {Name = "Mobile application"};
            // Without a deviceIp entry the default device named "Mobile application" is returned;
            // with one, whatever the repository lookup returns replaces it. Parameters must be
            // non-null here.
            if (Parameters.ContainsKey("deviceIp"))
            {
                device = DeviceRepository.GetByIp(Parameters["deviceIp"], true);
            }

            return device;
        }
    }
}
