/*
 * Encodes IPP integers big-endian, and attributes in the tag, name, value layout that
 * IppHelper.Parse reads back. Everything is collected in a MemoryStream that ToData returns.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace ZenmeBex.Ipp
{
    public class IppWriter
    {
        private readonly MemoryStream _stream;

        public IppWriter(MemoryStream stream)
        {
            _stream = stream;
        }

        public void Write(short value)
        {
            var bytes = BitConverter.GetBytes(value);
            Array.Reverse(bytes);
            _stream.Write(bytes, 0, bytes.Length);
        }

        public void Write(int value)
        {
            var bytes = BitConverter.GetBytes(value);
            Array.Reverse(bytes);
            _stream.Write(bytes, 0, bytes.Length);
        }

        public void Write(byte value)
        {
            _stream.WriteByte(value);
        }

        public void Write(string value, Encoding encoding)
        {
            var bytes = encoding.GetBytes(value);
            _stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Writes one attribute with each of its non-empty values; a header with no values or a
        /// single empty one produces nothing. Only the first value carries the name. Each later
        /// value gets a zero name length, which marks it as an additional value of the same
        /// attribute.
        /// </summary>
        public void Write(IppHeader header)
        {
            var count = header.Values.Count;
            if (count == 0 || count == 1 && string.IsNullOrEmpty(header.Values[0]))
            {
                return;
            }
            var first = true;
            foreach (var value in header.Values.Where(value => !string.IsNullOrEmpty(value)))
            {
                Write((byte)header.Syntax);
                if (first)
                {
                    Write((short)header.Name.Length);
                    var name = Encoding.ASCII.GetBytes(header.Name);
                    _stream.Write(name, 0, name.Length);
                    first = false;
                }
                else
                {
                    Write((short)0);
                }
                switch (header.Syntax)
                {
                    case IppAttributeSyntax.Boolean:
                        Write((short)0x01);
                        Write(byte.Parse(value));
                        break;

                    case IppAttributeSyntax.Integer:
                    case IppAttributeSyntax.Enum:
                        Write((short)0x04);
                        Write(int.Parse(value));
                        break;

                    // A from-to string such as "1-5" becomes the length 8 followed by two
                    // four-byte integers, 1 then 5.
                    case IppAttributeSyntax.RangeOfInteger:
                        Write((short)0x08);
                        var splitted = value.Split('-');
                        foreach (var number in splitted)
                        {
                            Write(int.Parse(number));
                        }
                        break;

                    // Other syntaxes are written as UTF-8 bytes prefixed by their byte count.
                    default:
                        var date = Encoding.UTF8.GetBytes(value);
                        Write((short)date.Length);
                        _stream.Write(date, 0, date.Length);
                        break;
                }
            }
        }

        public byte[] ToData()
        {
            return _stream.ToArray();
        }
    }
}
