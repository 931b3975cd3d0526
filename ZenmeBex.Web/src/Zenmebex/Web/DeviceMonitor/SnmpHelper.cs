/*
 * Extension methods that turn SnmpSharpNet values into plain .NET types, both single AsnType
 * values and the Oid-keyed dictionaries a walk returns. The dictionary lookups return 0, an empty
 * string or a zero TimeSpan when the dictionary is null or the Oid key is absent. The As
 * converters return defaults when the value has another ASN type.
 */
using System.Collections.Generic;
using System.Text;
using SnmpSharpNet;

namespace ZenmeBex.Web.DeviceMonitor
{
    internal static class SnmpHelper
    {
        public static string AsString(this AsnType x)
        {
            var result = string.Empty;
            if (x.Type == AsnType.OCTETSTRING)
            {
                result = x.ToString();
            }
            return result;
        }

        /// <summary>
        /// Only INTEGER values convert; anything else gives 0.
        /// </summary>
        public static int AsInt(this AsnType x)
        {
            var result = 0;
            if (x.Type == AsnType.INTEGER)
            {
                result = ((Integer32) x).Value;
            }
            return result;
        }

        /// <summary>
        /// INTEGER widens to long, an OCTET STRING is read as a little-endian byte number, and any
        /// other type gives 0.
        /// </summary>
        public static long AsLong(this AsnType x)
        {
            long result = 0;
            if (x.Type == AsnType.INTEGER)
            {
                result = ((Integer32)x).Value;
            }
            else if (x.Type == AsnType.OCTETSTRING)
            {
                result = ParseOctetNumber(((OctetString) x).ToArray());
            }
            return result;
        }

        /// <summary>
        /// Builds a number with the first byte least significant: {0x10, 0x02} gives 0x10 | (0x02
        /// &lt;&lt; 8) = 528, and an empty array gives 0. Past eight bytes the shift count is
        /// masked to six bits, so byte 8 is ORed in at shift 0 again.
        /// </summary>
        public static long ParseOctetNumber(byte[] array)
        {
            long result = 0;
            for (int i = 0; i < array.Length; i++)
            {
                result = result | (((long)array[i]) << (i * 8));
            }
            return result;
        }

        public static long ReadLong(this Dictionary<Oid, AsnType> result, string sOid)
        {
            var oid = new Oid(sOid);

            // A missing key returns 0 before any conversion runs.
            if (result == null || !result.ContainsKey(oid))
                return 0;

            long res = 0;
            if (result.ContainsKey(oid))
            {
                res = result[oid].AsLong();
            }
            return res;
        }

        public static int ReadInt(this Dictionary<Oid, AsnType> result, string sOid)
        {
            var oid = new Oid(sOid);

            if (result == null || !result.ContainsKey(oid))
                return 0;

            int res = 0;
            if (result.ContainsKey(oid))
            {
                res = result[oid].AsInt();;
            }
            return res;
        }

        public static string ReadString(this Dictionary<Oid, AsnType> result, string sOid)
        {
            var oid = new Oid(sOid);

            if (result == null || !result.ContainsKey(oid))
                return string.Empty;
            
            // The stored value must be an OctetString; another ASN type makes this cast throw.
            var ostr = (OctetString)result[oid];
            // Values flagged as hex are decoded from their raw bytes as UTF-8 instead of using
            // ToString.
            var s = (ostr.IsHex) ? (Encoding.UTF8.GetString(ostr.ToArray())) : ostr.ToString();
            // Only one trailing NUL is removed, so "ab\0\0" becomes "ab\0".
            if (s.EndsWith("\0"))
            {
                s = s.Substring(0, s.Length - 1);
            }
            return s;
        }

        public static System.TimeSpan ReadTicks(this Dictionary<Oid, AsnType> result, string sOid)
        {
            if (result == null)
                return new System.TimeSpan(0);

            var oid = new Oid(sOid);

            AsnType time = null;
            if (result.ContainsKey(oid))
            {
                time = result[oid];
            }
            // A value of any type other than TIMETICKS also gives a zero TimeSpan.
            if (time == null || time.Type != AsnType.TIMETICKS)
            {
                return new System.TimeSpan(0);
            }
            return (System.TimeSpan)(TimeTicks)time;
        }

        /// <summary>
        /// Returns one entry per key, in the dictionary's enumeration order, holding the last
        /// sub-identifier of that key relative to table. Example: table 1.3.6.1.2.1.2.2.1.2 and key
        /// 1.3.6.1.2.1.2.2.1.2.7 give 7.
        /// </summary>
        public static int[] ReadIndeces(this Dictionary<Oid, AsnType> dict, string table)
        {
            if (dict == null)
                return new int[] {};

            int[] indeces = new int[dict.Count];
            int i = 0;
            foreach (var item in dict)
            {

                var nums = Oid.GetChildIdentifiers(new Oid(table), item.Key);
                // Only the last identifier is kept, so a key ending in table.4.12 gives 12.
                indeces[i] = (int)nums[nums.Length - 1];
                i++;
            }
            return indeces;
        }
        
    }
}
