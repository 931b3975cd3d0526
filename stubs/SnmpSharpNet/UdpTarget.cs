// Stand-in for SnmpSharpNet: SNMPv3 over UDP port 161 with the user-based security model (RFC 3412, RFC 3414), without privacy (encryption).
using System;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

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

        // The agent's engine as Discovery found it.
        internal byte[] EngineId = new byte[0];
        internal int EngineBoots;
        internal int EngineTime;
        internal DateTime DiscoveredAt;
        internal byte[] AuthenticationKey;
    }

    public abstract class SnmpPacket
    {
        public Pdu Pdu { get; set; }
    }

    public class SnmpV3Packet : SnmpPacket
    {
    }

    public class SnmpException : Exception
    {
        public SnmpException(string message) : base(message)
        {
        }
    }

    public class UdpTarget
    {
        private static readonly Random Ids = new Random();
        private readonly IPEndPoint _peer;

        /// <summary>Milliseconds to wait for each response.</summary>
        public int Timeout { get; set; } = 2000;

        public UdpTarget(IPAddress address)
        {
            _peer = new IPEndPoint(address, 161);
        }

        /// <summary>Asks the agent for its engine id, boots and time, which later requests carry.</summary>
        public bool Discovery(SecureAgentParameters param)
        {
            var reply = Exchange(new Pdu(PduType.Get), param, true);
            if (reply == null || reply.Item1.Length == 0)
                return false;
            param.EngineId = reply.Item1;
            param.EngineBoots = reply.Item2;
            param.EngineTime = reply.Item3;
            param.DiscoveredAt = DateTime.UtcNow;
            return true;
        }

        /// <summary>The agent's Response (or Report) packet; throws SnmpException when none comes.</summary>
        public SnmpPacket Request(Pdu pdu, SecureAgentParameters param)
        {
            // Any privacy protocol other than None throws here, while SnmpSharpNet encrypts the
            // scoped PDU with the chosen DES, TripleDES or AES protocol.
            if (param.Privacy != PrivacyProtocols.None)
                throw new NotSupportedException("The SnmpSharpNet stand-in has no SNMPv3 privacy");
            // The request goes out once with no resend, while SnmpSharpNet's UdpTarget retries up
            // to its retry count before it throws.
            var reply = Exchange(pdu, param, false);
            if (reply == null)
                throw new SnmpException("No response from " + _peer);
            return new SnmpV3Packet { Pdu = reply.Item4 };
        }

        /// <summary>
        /// The body is empty in this stub because each exchange opens and disposes its own
        /// UdpClient, while SnmpSharpNet's UdpTarget.Close releases the socket that the target
        /// holds.
        /// </summary>
        public void Close()
        {
        }

        private Tuple<byte[], int, int, Pdu> Exchange(Pdu pdu, SecureAgentParameters param, bool discovery)
        {
            int msgId;
            lock (Ids)
                msgId = Ids.Next(1, int.MaxValue);
            var auth = !discovery && param.Authentication != AuthenticationDigests.None;
            var engineId = discovery ? new byte[0] : param.EngineId;
            var time = discovery ? 0 : param.EngineTime + (int)(DateTime.UtcNow - param.DiscoveredAt).TotalSeconds;
            var user = discovery ? new byte[0] : param.SecurityName.ToArray();
            var usm = Ber.Sequence(AsnType.SEQUENCE,
                new OctetString(engineId).Encode(),
                new Integer32(discovery ? 0 : param.EngineBoots).Encode(),
                new Integer32(time).Encode(),
                new OctetString(user).Encode(),
                new OctetString(new byte[auth ? 12 : 0]).Encode(),
                new OctetString().Encode());
            var header = Ber.Sequence(AsnType.SEQUENCE,
                new Integer32(3).Encode(),
                Ber.Sequence(AsnType.SEQUENCE,
                    new Integer32(msgId).Encode(),
                    new Integer32(65507).Encode(),
                    new OctetString(new[] { (byte)((auth ? 1 : 0) | (param.Reportable || discovery ? 4 : 0)) }).Encode(),
                    new Integer32(3).Encode()));
            var scoped = Ber.Sequence(AsnType.SEQUENCE,
                new OctetString(engineId).Encode(),
                new OctetString(discovery ? new byte[0] : param.ContextName.ToArray()).Encode(),
                pdu.Encode());
            var usmString = new OctetString(usm).Encode();
            var body = header.Skip(HeaderLength(header)).Concat(usmString).Concat(scoped).ToArray();
            var message = Ber.Tlv(AsnType.SEQUENCE, body);
            if (auth)
            {
                // The digest goes into msgAuthenticationParameters, the last-but-one field of the USM sequence.
                var digest = Digest(param, message);
                var at = HeaderLength(message) + header.Length - HeaderLength(header) + usmString.Length - 2 - 12;
                Array.Copy(digest, 0, message, at, 12);
            }

            var datagram = Transport.Exchange(_peer, message, Timeout, e => Decode(e)?.Item5 == msgId);
            var reply = datagram == null ? null : Decode(datagram);
            return reply == null ? null : Tuple.Create(reply.Item1, reply.Item2, reply.Item3, reply.Item4);
        }

        private static int HeaderLength(byte[] tlv)
        {
            return (tlv[1] & 0x80) == 0 ? 2 : 2 + (tlv[1] & 0x7F);
        }

        /// <summary>HMAC-MD5-96 or HMAC-SHA-96 with the user's key localized to the engine (RFC 3414 A.2).</summary>
        private static byte[] Digest(SecureAgentParameters param, byte[] message)
        {
            if (param.AuthenticationKey == null)
            {
                var password = param.AuthenticationSecret.ToArray();
                var stretched = new byte[1048576];
                for (var i = 0; i < stretched.Length; i++)
                    stretched[i] = password[i % password.Length];
                using (var h = param.Authentication == AuthenticationDigests.MD5 ? (HashAlgorithm)MD5.Create() : SHA1.Create())
                {
                    var key = h.ComputeHash(stretched);
                    param.AuthenticationKey = h.ComputeHash(key.Concat(param.EngineId).Concat(key).ToArray());
                }
            }
            var localized = param.AuthenticationKey;
            using (var hmac = param.Authentication == AuthenticationDigests.MD5 ? (HMAC)new HMACMD5(localized) : new HMACSHA1(localized))
                return hmac.ComputeHash(message).Take(12).ToArray();
        }

        /// <summary>Engine id, boots, time, pdu and message id of a plain-text reply; null when it is not one.</summary>
        private static Tuple<byte[], int, int, Pdu, int> Decode(byte[] datagram)
        {
            try
            {
                var pos = 0;
                var message = Ber.Read(datagram, ref pos, out _);
                pos = 0;
                Ber.Read(message, ref pos, out _); // version
                var global = Ber.Read(message, ref pos, out _);
                var usm = Ber.Read(message, ref pos, out _);
                var scoped = Ber.Read(message, ref pos, out var scopedType);
                if (scopedType != AsnType.SEQUENCE)
                    return null;
                var gpos = 0;
                var msgId = (int)Ber.ToSigned(Ber.Read(global, ref gpos, out _));
                var upos = 0;
                var usmSequence = Ber.Read(usm, ref upos, out _);
                upos = 0;
                var engineId = Ber.Read(usmSequence, ref upos, out _);
                var boots = (int)Ber.ToSigned(Ber.Read(usmSequence, ref upos, out _));
                var time = (int)Ber.ToSigned(Ber.Read(usmSequence, ref upos, out _));
                var spos = 0;
                Ber.Read(scoped, ref spos, out _); // contextEngineID
                Ber.Read(scoped, ref spos, out _); // contextName
                var data = Ber.Read(scoped, ref spos, out var type);
                return Tuple.Create(engineId, boots, time, Pdu.Decode(type, data), msgId);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                return null;
            }
        }
    }

    public static class SNMPV3ReportError
    {
        /// <summary>Names the usmStats counter a Report carries (RFC 3414 section 5).</summary>
        public static string TranslateError(SnmpV3Packet packet)
        {
            var oid = packet?.Pdu?.VbList.FirstOrDefault()?.Oid?.ToString() ?? string.Empty;
            switch (oid.StartsWith("1.3.6.1.6.3.15.1.1.") ? oid.Split('.')[9] : string.Empty)
            {
                case "1": return "Unsupported security level";
                case "2": return "Message not in time window";
                case "3": return "Unknown user name";
                case "4": return "Unknown engine id";
                case "5": return "Wrong digest (authentication failure)";
                case "6": return "Decryption error";
                default: return "Report " + oid;
            }
        }
    }
}
