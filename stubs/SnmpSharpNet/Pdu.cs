// Stand-in for SnmpSharpNet: variable bindings and protocol data units (RFC 1157, RFC 3416).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SnmpSharpNet
{
    public enum SnmpVersion
    {
        Ver1 = 0,
        Ver2 = 1,
        Ver3 = 3
    }

    /// <summary>The values are the PDUs' context tags.</summary>
    public enum PduType : byte
    {
        Get = 0xA0,
        GetNext = 0xA1,
        Response = 0xA2,
        Set = 0xA3,
        GetBulk = 0xA5,
        Report = 0xA8
    }

    public class Vb
    {
        public Oid Oid { get; set; }

        public AsnType Value { get; set; }

        /// <summary>Type callers give with the value; the encoding uses Value's own type.</summary>
        public byte Type { get; set; }

        public Vb(Oid oid) : this(oid, new Null())
        {
        }

        public Vb(Oid oid, AsnType value)
        {
            Oid = oid;
            Value = value;
            Type = value.Type;
        }

        internal byte[] Encode() => Ber.Sequence(AsnType.SEQUENCE, Oid.Encode(), Value.Encode());
    }

    public class VbCollection : IEnumerable<Vb>
    {
        private readonly List<Vb> _list = new List<Vb>();

        public int Count => _list.Count;

        public Vb this[int index] => _list[index];

        public void Add(Vb vb) => _list.Add(vb);

        public void Add(Oid oid) => _list.Add(new Vb(oid));

        public void Add(string oid) => Add(new Oid(oid));

        public void Add(Oid oid, AsnType value) => _list.Add(new Vb(oid, value));

        public void Clear() => _list.Clear();

        public IEnumerator<Vb> GetEnumerator() => _list.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => _list.GetEnumerator();
    }

    public class Pdu
    {
        private static readonly Random Ids = new Random();

        public PduType Type { get; set; }

        public int RequestId { get; set; }

        public int ErrorStatus { get; set; }

        public int ErrorIndex { get; set; }

        /// <summary>GetBulk carries these in the places of ErrorStatus and ErrorIndex.</summary>
        public int NonRepeaters { get => ErrorStatus; set => ErrorStatus = value; }

        public int MaxRepetitions { get => ErrorIndex; set => ErrorIndex = value; }

        public VbCollection VbList { get; } = new VbCollection();

        public int VbCount => VbList.Count;

        public Pdu() : this(PduType.Get)
        {
        }

        public Pdu(PduType type)
        {
            Type = type;
        }

        public static Pdu GetPdu() => new Pdu(PduType.Get);

        internal byte[] Encode()
        {
            if (RequestId == 0)
            {
                lock (Ids)
                    RequestId = Ids.Next(1, int.MaxValue);
            }
            return Ber.Sequence((byte)Type,
                new Integer32(RequestId).Encode(),
                new Integer32(ErrorStatus).Encode(),
                new Integer32(ErrorIndex).Encode(),
                Ber.Sequence(AsnType.SEQUENCE, VbList.Select(e => e.Encode()).ToArray()));
        }

        internal static Pdu Decode(byte type, byte[] data)
        {
            var pos = 0;
            var pdu = new Pdu((PduType)type)
            {
                RequestId = (int)Ber.ToSigned(Ber.Read(data, ref pos, out _)),
                ErrorStatus = (int)Ber.ToSigned(Ber.Read(data, ref pos, out _)),
                ErrorIndex = (int)Ber.ToSigned(Ber.Read(data, ref pos, out _))
            };
            var list = Ber.Read(data, ref pos, out _);
            var lpos = 0;
            while (lpos < list.Length)
            {
                var vb = Ber.Read(list, ref lpos, out _);
                var vpos = 0;
                var oid = Ber.Read(vb, ref vpos, out _);
                var value = Ber.Read(vb, ref vpos, out var valueType);
                pdu.VbList.Add(new Oid(Ber.ToOid(oid)), AsnType.Decode(valueType, value));
            }
            return pdu;
        }
    }
}
