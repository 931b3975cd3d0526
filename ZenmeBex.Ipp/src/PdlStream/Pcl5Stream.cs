/*
 * Forwards PCL 5 output to an inner stream and rewrites the first duplex command it finds, so the
 * printed sides follow the requested SidesOption. While the base class's ProcessPdl flag is set,
 * Write scans each chunk. After a match the flag is cleared and later chunks go through unscanned.
 */
using System.IO;

namespace ZenmeBex.Ipp.PdlStream
{
    // ReSharper disable once InconsistentNaming
    internal class Pcl5Stream : BasePdlStream
    {
        public Pcl5Stream(Stream stream, SidesOption sides) : base(stream, sides) {}

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (ProcessPdl)
            {
                // Stops five bytes before the end so that pos+4 stays inside the chunk; a chunk
                // shorter than five bytes is not scanned.
                var n = count - 4;
                for (int i = 0; i < n; i++)
                {
                    var pos = offset + i;
                    // Matches ESC & l <digit> S; the digit at pos+3 is not checked and is
                    // overwritten in the caller's own buffer, e.g. '1' becomes '0' for OneSided.
                    if (buffer[pos] == 0x1B && buffer[pos+1] == 0x26 && buffer[pos+2] == 0x6C && 
                        buffer[pos+4] == 0x53)
                    {
                        switch (_sides)
                        {
                            case SidesOption.OneSided:
                                buffer[pos+3] = 0x30;
                                break;
                            case SidesOption.TwoSidedLongEdge:
                                buffer[pos+3] = 0x31;
                                break;
                            case SidesOption.TwoSidedShortEdge:
                                buffer[pos+3] = 0x32;
                                break;
                        }

                        // Even NotSelected, which changes nothing, clears ProcessPdl; setting i to
                        // count ends the loop, so only the first match is handled.
                        ProcessPdl = false;
                        i = count;
                    }
                }
            }
            _stream.Write(buffer, offset, count);
        }
    }
}
