using ZenmeBex.Contracts;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZenmeBex.ScanBackend.DescriptorParsers
{
    class EpsonDescriptorParser : HpDescriptorParser
    {
        public EpsonDescriptorParser(IAuthenticationService service, IScanFlowRepository flowRepo, IDeviceRepository deviceRepo)
            : base(service, flowRepo, deviceRepo)
        {

        }

        protected override bool FindDescriptorFile(IEnumerable<string> files)
        {
            bool ret = false;
            // Matches only the file name, ignoring case. The first match wins.
            var descFile = files.FirstOrDefault(e => Path.GetFileName(e).StartsWith("epson", StringComparison.InvariantCultureIgnoreCase));

            // Reset first, so a missing or short name leaves an empty map.
            _ids = new Dictionary<string, string>();
            if (descFile != null)
            {
                // Splits only the file name, so an underscore in a folder name does not shift any index.
                // Part 0 holds the prefix, e.g. "epson_u1_d2_f3_p_s5" gives userID
                // "u1".
                string[] userIdDeviceFlowSeparation = Path.GetFileName(descFile).Split('_');
                if (userIdDeviceFlowSeparation.Length < 6)
                {
                    return ret;
                }
                _ids["userID"] = userIdDeviceFlowSeparation[1];
                _ids["deviceID"] = userIdDeviceFlowSeparation[2];
                _ids["flowID"] = userIdDeviceFlowSeparation[3];
                _ids["parameterFile"] = userIdDeviceFlowSeparation[4];
                _ids["separationCode"] = userIdDeviceFlowSeparation[5];
                ret = true;
            }
            return ret;
        }
    }
}
