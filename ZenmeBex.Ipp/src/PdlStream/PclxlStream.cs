/*
 * Forwards PCL XL output to an inner stream and rewrites page-side byte sequences in place while
 * ProcessPdl is set. Unlike Pcl5Stream, it never clears the flag, so every match in every chunk is
 * rewritten.
 */
using System.IO;

namespace ZenmeBex.Ipp.PdlStream
{
    public class PclxlStream : BasePdlStream
    {
        public PclxlStream(Stream stream, SidesOption sides) : base(stream, sides) {}

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (ProcessPdl)
            {
                // Stops four bytes before the end so that pos+3 stays inside the chunk.
                var n = count - 3;
                for (int i = 0; i < n; i++)
                {
                    var pos = offset + i;
                    // Matches C0 v F8 a, where v is 0 or 1 and a is 0x34 or 0x35; both v and a are
                    // then overwritten in the caller's buffer.
                    if (buffer[pos] == 0xC0 && buffer[pos + 2] == 0xF8 && (buffer[pos + 1] == 0x1 || buffer[pos + 1] == 0x0) &&
                        (buffer[pos+3] == 0x34 || buffer[pos+3] == 0x35))
                    {
                        switch (_sides)
                        {
                            // Resulting pairs (v, a): OneSided gives (0, 0x34), TwoSidedLongEdge
                            // gives (1, 0x35), TwoSidedShortEdge gives (0, 0x35); NotSelected
                            // leaves the bytes as they were.
                            case SidesOption.OneSided:
                                buffer[pos + 1] = 0x00;
                                buffer[pos+3] = 0x34;
                                break;
                            case SidesOption.TwoSidedLongEdge:
                                buffer[pos + 1] = 0x1;
                                buffer[pos+3] = 0x35;
                                break;
                            case SidesOption.TwoSidedShortEdge:
                                buffer[pos + 1] = 0x0;
                                buffer[pos+3] = 0x35;
                                break;
                        }
                    }
                }
            }
            _stream.Write(buffer, offset, count);
        }
    }
}
