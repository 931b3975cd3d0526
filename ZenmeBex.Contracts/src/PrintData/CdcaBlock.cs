/*
 * Reads a CDCA-wrapped print stream one block at a time. Each block has the bytes 0xCD 0xCA, a
 * skipped byte, a byte that marks data blocks when it is 2, a big-endian type, a size field that
 * is read and ignored, a big-endian payload size, a 10-byte timestamp and the payload.
 * BaseFilePreviewGenerator calls Read until it gets a block whose type is EndOfStream.
 */
using System;
using System.IO;

namespace ZenmeBex.Contracts.PrintData
{
    public class CdcaReader : IDisposable
    {
        private readonly Stream _stream;

        public CdcaReader(Stream stream)
        {
            _stream = stream;
        }

        public CdcaBlock Read()
        {
            var buffer = new byte[2];

            _stream.Read(buffer, 0, 2);
            // Reading past the end leaves the new buffer at zero, so the marker check fails and
            // Read throws instead of returning an empty block.
            if (InvalidCdca(buffer))
                throw new InvalidDataException("invalid CDCA data");

            var block = new CdcaBlock();

            _stream.ReadByte();

            if (_stream.ReadByte() == 2)
                block.DataHolder = true;

            // data type
            _stream.Read(buffer, 0, 2);
            // Multi-byte fields are big-endian in the stream. Reversing lets BitConverter on a
            // little-endian machine read bytes 00 13 as 19.
            Array.Reverse(buffer);
            block.DataType = BitConverter.ToUInt16(buffer, 0);

            // data size
            _stream.Read(buffer, 0, 2);

            // block size
            _stream.Read(buffer, 0, 2);
            Array.Reverse(buffer);
            // The payload length comes from this field, not from the data-size field before it.
            var blockSize = BitConverter.ToUInt16(buffer, 0);

            // timestamp
            var timestamp = new byte[10];
            _stream.Read(timestamp, 0, 10);

            // data
            block.Data = new byte[blockSize];
            var offset = 0;
            // Read may return fewer bytes than asked, so the loop continues until the payload is
            // full. If the stream ends early, the missing bytes stay zero and Length is still
            // blockSize.
            while (offset < blockSize)
            {
                var read = _stream.Read(block.Data, offset, blockSize - offset);
                if (read <= 0)
                    break;
                offset += read;
            }

            return block;
        }

        private static bool InvalidCdca(byte[] buffer)
        {
            return buffer[0] != 0xCD || buffer[1] != 0xCA;
        }

        public void Dispose()
        {
            // Disposing the reader also disposes the stream it was given.
            _stream.Dispose();
        }    
    }

    public class CdcaBlock
    {
        public bool DataHolder { get; set; }
        public ushort DataType { get; set; }
        public int Length
        {
            // A block without a Data array has length 0.
            get { return Data == null ? 0 : Data.Length; }
        }
        public byte[] Data { get; set; }

        public bool IsEnd()
        {
            return DataType == EndOfStream;
        }

        /// <summary>
        /// The type value that marks the last block of a stream.
        /// </summary>
        public const ushort EndOfStream = 19;
    }
}
