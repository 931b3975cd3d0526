/*
 * Reads big-endian IPP fields from a stream and throws EndOfStreamException whenever the stream
 * runs out, which Parse catches to stop decoding.
 */
using System;
using System.IO;

namespace ZenmeBex.Ipp
{
    public class IppReader
    {
        private readonly Stream _stream;

        public IppReader(Stream stream)
        {
            _stream = stream;
        }

        public byte ReadByte()
        {
            var value = _stream.ReadByte();
            if (value == -1)
            {
                throw new EndOfStreamException();
            }
            return Convert.ToByte(value);
        }

        public short ReadInt16()
        {
            var bytes = new byte[2];
            Read(bytes, 0, 2);
            // BitConverter uses host order, so on a little-endian host reversing the network-order
            // bytes gives the right value.
            Array.Reverse(bytes);
            return BitConverter.ToInt16(bytes, 0);
        }

        public int ReadInt32()
        {
            var bytes = new byte[4];
            Read(bytes, 0, 4);
            Array.Reverse(bytes);
            return BitConverter.ToInt32(bytes, 0);
        }

        /// <summary>
        /// Loops because Stream.Read may return fewer bytes than requested; a read that adds
        /// nothing means the stream has ended.
        /// </summary>
        public void Read(byte[] array, int idx, int length)
        {
            var total = 0;
            while (total < length)
            {
                var last = total;
                total += _stream.Read(array, idx + total, length - total);
                if (last == total)
                {
                    throw new EndOfStreamException();
                }
            }
        }
    }
}
