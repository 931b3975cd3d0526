// Stand-in for SnmpSharpNet: community-based SNMP v1/v2c requests over UDP port 161 (RFC 1157, RFC 3416).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace SnmpSharpNet
{
    public class SimpleSnmp
    {
        private readonly IPEndPoint _peer;

        /// <summary>Milliseconds to wait for each response.</summary>
        public int Timeout { get; set; } = 2000;

        public string Community { get; set; }

        public SimpleSnmp(string peerName, string community)
        {
            var address = IPAddress.TryParse(peerName, out var ip) ? ip : Dns.GetHostAddresses(peerName).First();
            _peer = new IPEndPoint(address, 161);
            Community = community;
        }

        /// <summary>Values of the pdu's variables, or null on no response or an error status.</summary>
        public Dictionary<Oid, AsnType> Get(SnmpVersion version, Pdu pdu)
        {
            pdu.Type = PduType.Get;
            return ToDictionary(Request(version, pdu));
        }

        public Dictionary<Oid, AsnType> Get(SnmpVersion version, string[] oids)
        {
            var pdu = Pdu.GetPdu();
            foreach (var oid in oids)
                pdu.VbList.Add(oid);
            return Get(version, pdu);
        }

        public Dictionary<Oid, AsnType> Set(SnmpVersion version, Vb[] vbs)
        {
            var pdu = new Pdu(PduType.Set);
            foreach (var vb in vbs)
                pdu.VbList.Add(vb.Oid, vb.Value);
            return ToDictionary(Request(version, pdu));
        }

        /// <summary>
        /// Every variable below rootOid, by GetNext (v1) or GetBulk (v2c); null when the agent does
        /// not answer.
        /// </summary>
        public Dictionary<Oid, AsnType> Walk(SnmpVersion version, string rootOid)
        {
            var root = new Oid(rootOid);
            var result = new Dictionary<Oid, AsnType>();
            var next = root;
            while (next != null)
            {
                var pdu = new Pdu(version == SnmpVersion.Ver1 ? PduType.GetNext : PduType.GetBulk);
                if (pdu.Type == PduType.GetBulk)
                {
                    pdu.NonRepeaters = 0;
                    pdu.MaxRepetitions = 20;
                }
                pdu.VbList.Add(next);
                var response = Request(version, pdu);
                if (response == null)
                    return null;
                next = null;
                // v1 ends a MIB with noSuchName (2).
                if (response.ErrorStatus != 0)
                    break;
                foreach (var vb in response.VbList)
                {
                    if (!root.IsRootOf(vb.Oid) || vb.Value.Type == SnmpConstants.SMI_ENDOFMIBVIEW || result.ContainsKey(vb.Oid))
                    {
                        next = null;
                        break;
                    }
                    result.Add(vb.Oid, vb.Value);
                    next = vb.Oid;
                }
            }
            return result;
        }

        private static Dictionary<Oid, AsnType> ToDictionary(Pdu response)
        {
            if (response == null || response.ErrorStatus != 0)
                return null;
            var result = new Dictionary<Oid, AsnType>();
            foreach (var vb in response.VbList)
                result[vb.Oid] = vb.Value;
            return result;
        }

        /// <summary>Sends the pdu and returns the agent's Response pdu, or null after Timeout.</summary>
        private Pdu Request(SnmpVersion version, Pdu pdu)
        {
            pdu.RequestId = 0;
            var message = Ber.Sequence(AsnType.SEQUENCE,
                new Integer32((int)version).Encode(),
                new OctetString(Community).Encode(),
                pdu.Encode());
            using (var udp = new UdpClient(_peer.AddressFamily))
            {
                try
                {
                    udp.Connect(_peer);
                    udp.Send(message, message.Length);
                    var deadline = DateTime.UtcNow.AddMilliseconds(Timeout);
                    while (true)
                    {
                        var left = (int)(deadline - DateTime.UtcNow).TotalMilliseconds;
                        if (left <= 0)
                            return null;
                        udp.Client.ReceiveTimeout = left;
                        IPEndPoint from = null;
                        var response = Decode(udp.Receive(ref from));
                        if (response != null && response.RequestId == pdu.RequestId)
                            return response;
                    }
                }
                catch (SocketException)
                {
                    // Timed out, or the port is closed (ICMP port unreachable).
                    return null;
                }
            }
        }

        private static Pdu Decode(byte[] datagram)
        {
            try
            {
                var pos = 0;
                var message = Ber.Read(datagram, ref pos, out _);
                pos = 0;
                Ber.Read(message, ref pos, out _); // version
                Ber.Read(message, ref pos, out _); // community
                var data = Ber.Read(message, ref pos, out var type);
                return type == (byte)PduType.Response ? Pdu.Decode(type, data) : null;
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                return null;
            }
        }
    }
}
