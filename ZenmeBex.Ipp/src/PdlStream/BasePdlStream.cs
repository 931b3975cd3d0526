/*
 * A pass-through Stream: every read, write, seek, length and position call goes straight to the
 * wrapped stream, so a subclass overrides only what it changes. PjlChanger uses this class itself
 * when no sides are selected or the job's PDL has no stream of its own.
 */
using System.IO;

namespace ZenmeBex.Ipp.PdlStream
{
    /// <summary>
    /// Writes a job into the wrapped stream unchanged; the PDL streams derived from it rewrite the
    /// sides setting while ProcessPdl is set. Disposing it disposes the wrapped stream.
    /// </summary>
    public class BasePdlStream : Stream
    {
        protected readonly Stream _stream;

        /// <summary>
        /// The sides option the derived streams write into the PDL; this class only stores it.
        /// </summary>
        protected readonly SidesOption _sides;

        public bool ProcessPdl { get; set; }

        public BasePdlStream(Stream stream, SidesOption sides)
        {
            _stream = stream;
            _sides = sides;
            // Processing starts switched on; this class itself never reads the flag.
            ProcessPdl = true;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            // Nothing is buffered here, so each write reaches the wrapped stream at once and Flush
            // matters only for that stream.
            _stream.Write(buffer, offset, count);
        }

        public override void Flush()
        {
            _stream.Flush();
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return _stream.Read(buffer, offset, count);
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            return _stream.Seek(offset, origin);
        }

        public override void SetLength(long value)
        {
            _stream.SetLength(value);
        }

        public override bool CanRead => _stream.CanRead;

        public override bool CanSeek => _stream.CanSeek;

        public override bool CanWrite => _stream.CanWrite;

        public override long Length => _stream.Length;

        public override long Position
        {
            get { return _stream.Position; }
            set { _stream.Position = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _stream.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
