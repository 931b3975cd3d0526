// Stand-in for SnmpSharpNet: OBJECT IDENTIFIER, compared by value so it can key a dictionary.
using System;
using System.Linq;

namespace SnmpSharpNet
{
    public class Oid : AsnType, ICloneable
    {
        private readonly uint[] _ids;

        public Oid(string oid) : this(oid.Trim('.').Split('.').Select(uint.Parse).ToArray())
        {
        }

        public Oid(uint[] ids)
        {
            Type = OBJECTIDENTIFIER;
            _ids = ids;
        }

        public uint[] ToArray() => (uint[])_ids.Clone();

        public object Clone() => new Oid(ToArray());

        /// <summary>True when leaf lies below this OID.</summary>
        public bool IsRootOf(Oid leaf)
        {
            return leaf != null && leaf._ids.Length > _ids.Length && _ids.SequenceEqual(leaf._ids.Take(_ids.Length));
        }

        /// <summary>The sub-identifiers of leaf below root, or null when leaf is not below root.</summary>
        public static uint[] GetChildIdentifiers(Oid root, Oid leaf)
        {
            return root.IsRootOf(leaf) ? leaf._ids.Skip(root._ids.Length).ToArray() : null;
        }

        internal override byte[] Contents() => Ber.FromOid(_ids);

        public override bool Equals(object obj)
        {
            return obj is Oid other && _ids.SequenceEqual(other._ids);
        }

        public override int GetHashCode()
        {
            return _ids.Aggregate(17, (hash, id) => hash * 31 + (int)id);
        }

        public override string ToString() => string.Join(".", _ids);
    }
}
