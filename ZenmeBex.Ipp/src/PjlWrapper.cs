using System;
using System.IO;
using System.Text;
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Ipp
{
    /// <summary>
    /// Writes data into a stream as a PJL job: a header that enters the given language (for
    /// example POSTSCRIPT, PCL or PCLXL), the data, and a closing UEL when disposed. Disposing it
    /// disposes the stream.
    /// </summary>
    public class PjlWrapper : IDisposable
    {
        private readonly Stream _stream;

        public PjlWrapper(Stream stream, string language)
        {
            _stream = stream;
            _stream.Write(PjlConstants.PjlHeader, 0, PjlConstants.PjlHeader.Length);
            var header = Encoding.ASCII.GetBytes($"@PJL\r\n@PJL ENTER LANGUAGE={language}\r\n");
            _stream.Write(header, 0, header.Length);
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            _stream.Write(buffer, offset, count);
        }

        public void Dispose()
        {
            _stream.Write(PjlConstants.PjlHeader, 0, PjlConstants.PjlHeader.Length);
            _stream.Dispose();
        }
    }
}
