// Stand-in for SnmpSharpNet: the SNMPv3 members the callers use; the stand-in speaks no SNMPv3 (USM), so discovery fails.
using System;
using System.Net;

namespace SnmpSharpNet
{
    public enum AuthenticationDigests
    {
        None,
        MD5,
        SHA1
    }

    public enum PrivacyProtocols
    {
        None,
        DES,
        TripleDES,
        AES128,
        AES192,
        AES256
    }

    public class SecureAgentParameters
    {
        public AuthenticationDigests Authentication { get; set; }

        public PrivacyProtocols Privacy { get; set; }

        public OctetString AuthenticationSecret { get; } = new OctetString();

        public OctetString PrivacySecret { get; } = new OctetString();

        public OctetString SecurityName { get; } = new OctetString();

        public OctetString ContextName { get; } = new OctetString();

        public bool Reportable { get; set; }
    }

    public abstract class SnmpPacket
    {
        public Pdu Pdu { get; set; }
    }

    public class SnmpV3Packet : SnmpPacket
    {
    }

    public class UdpTarget
    {
        private readonly IPAddress _address;

        public UdpTarget(IPAddress address)
        {
            _address = address;
        }

        /// <summary>SNMPv3 engine discovery; the stand-in has no USM, so it never succeeds.</summary>
        public bool Discovery(SecureAgentParameters param)
        {
            return false;
        }

        public SnmpPacket Request(Pdu pdu, SecureAgentParameters param)
        {
            throw new NotSupportedException("The SnmpSharpNet stand-in does not speak SNMPv3 to " + _address);
        }

        public void Close()
        {
        }
    }

    public static class SNMPV3ReportError
    {
        public static string TranslateError(SnmpV3Packet packet)
        {
            return "SNMPv3 report " + (packet?.Pdu?.Type.ToString() ?? "(none)");
        }
    }
}
