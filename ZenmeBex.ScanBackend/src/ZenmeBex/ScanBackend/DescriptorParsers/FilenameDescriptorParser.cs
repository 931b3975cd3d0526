/*
 * Chooses the descriptor file from a list of paths by a case-insensitive file-name prefix, then
 * fills the inherited _ids dictionary with identifiers read from its underscore-separated name,
 * returning whether that worked.
 */
using ZenmeBex.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenmeBex.ScanBackend.DescriptorParsers
{
    internal class FilenameDescriptorParser : HpDescriptorParser
    {
        private string _prefix;

        public FilenameDescriptorParser(string prefix, IAuthenticationService service, IScanFlowRepository flowRepo, IDeviceRepository deviceRepo) : base(service, flowRepo, deviceRepo)
        {
            _prefix = prefix;
        }

        protected override bool FindDescriptorFile(IEnumerable<string> files)
        {
            bool found = false;
            // When several names match, the first in enumeration order wins; a path without a
            // backslash is tested whole.
            var descfile = files.FirstOrDefault(e => e.Substring(e.LastIndexOf('\\') + 1).StartsWith(_prefix, StringComparison.InvariantCultureIgnoreCase));
            _ids = new Dictionary<string, string>();
            if (descfile != null)
            {
                // Only the file name is split on '_', not the whole path. The fields are fixed by
                // position: prefix_user_device_flow_parameterFile_separationCode. A name with
                // fewer than six parts is not accepted.
                var desc = descfile.Substring(descfile.LastIndexOf('\\') + 1).Split(new char[] { '_' });
                if (desc.Length >= 6)
                {
                    // For prefix "SCAN", "C:\in\SCAN_u7_d2_f9_p_S1.pdf" gives userID u7, deviceID
                    // d2, flowID f9, parameterFile p and separationCode "S1.pdf" with its
                    // extension; parts after the sixth are ignored.
                    _ids["userID"] = desc[1];
                    _ids["deviceID"] = desc[2];
                    _ids["flowID"] = desc[3];
                    _ids["parameterFile"] = desc[4];
                    _ids["separationCode"] = desc[5];
                    found = true;
                }
            }
            return found;
        }
    }
}
