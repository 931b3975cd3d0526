/*
 * Named set of SNMP connection settings: protocol version, get and set community strings, security
 * and context names, and authentication and privacy secrets with their hash and algorithm. It
 * holds data only, with no check tying fields to the chosen version.
 */
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Contracts.Entities {
    public class SnmpConfig : IBaseEntity {
        public long   Id    { get; set; }
        public string Name { get; set; }

        public SnmpVersions     Version            { get; set; }
        public string           GetCommunity       { get; set; }
        public string           SetCommunity       { get; set; }
        public string           SecurityName       { get; set; }
        public string           AuthenticationSecret { get; set; }
        public string           ContextName        { get; set; }
        public string           PrivacySecret      { get; set; }

        public AuthenticationHash Hash      { get; set; }
        public PrivacyAlgorithm   Algorithm { get; set; }
    }
}
