/*
 * Frames PipeMessage values on a stream as one operation byte, a two-byte big-endian payload
 * length and a UTF-16 little-endian payload, and reads them back in the same order. CreateMessage
 * and Parse apply the same framing to an in-memory buffer by wrapping it in a second parser.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ZenmeBex.InterOp
{
    public class MessageParser
    {
        private readonly Stream _ioStream;
        private readonly UnicodeEncoding _streamEncoding;

        public MessageParser(Stream ioStream)
        {
            this._ioStream = ioStream;
            this._streamEncoding = new UnicodeEncoding();
        }

        public PipeMessage Read()
        {
            PipeMessage Message = new PipeMessage();
            Message.Operation = (PipeOperation) this._ioStream.ReadByte();
            // Length counts payload bytes, not characters: high byte times 256 plus low byte, so
            // header bytes 0x01 0x02 give 258.
            Message.Length = this._ioStream.ReadByte() * 256;
            Message.Length += this._ioStream.ReadByte();
            byte[] buffer = new byte[Message.Length];
            int offset = 0;
            // Stream.Read may return fewer bytes than asked, so reading repeats until the length
            // is filled or the stream returns no more data.
            while (offset < Message.Length)
            {
                int read = this._ioStream.Read(buffer, offset, Message.Length - offset);
                if (read <= 0)
                {
                    break;
                }
                offset += read;
            }
            Message.Data = this._streamEncoding.GetString(buffer);
            return Message;
        }

        public int Write(PipeMessage message)
        {
            byte[] outBuffer = this._streamEncoding.GetBytes(message.Data);
            int len = outBuffer.Length;

            // Longer payloads are cut to the 65535 bytes the length field can hold.
            if (len > UInt16.MaxValue)
            {
                len = (int) UInt16.MaxValue;
            }

            this._ioStream.WriteByte((byte) message.Operation);
            this._ioStream.WriteByte((byte) (len/256));
            this._ioStream.WriteByte((byte) (len& 0xFF));
            this._ioStream.Write(outBuffer, 0, len);
            this._ioStream.Flush();

            return outBuffer.Length + 2;
        }

        public byte[] CreateMessage(PipeMessage message)
        {
            MemoryStream stream = new MemoryStream();
            new MessageParser(stream).Write(message);
            return stream.ToArray();
        }

        public PipeMessage Parse(List<byte> data)
        {
            return new MessageParser(new MemoryStream(data.ToArray())).Read();
        }
    }
}
