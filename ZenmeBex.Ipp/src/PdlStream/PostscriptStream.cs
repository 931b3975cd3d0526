/*
 * Forwards PostScript output to an inner stream. In the first chunk that contains /Duplex, it sets
 * the /Duplex and /Tumble booleans to match the requested SidesOption. That chunk is re-encoded
 * and written in place of the original, and later chunks pass through unchanged.
 */
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace ZenmeBex.Ipp.PdlStream
{
    internal class PostScriptStream : BasePdlStream
    {
        public PostScriptStream(Stream stream, SidesOption sides) : base(stream, sides) {}

        public override void Write(byte[] buffer, int offset, int count)
        {
            // search for /Duplex or /Tumble
            if (ProcessPdl)
            {
                // Decoded as Latin-1, one char per byte, so the rewritten chunk keeps its binary
                // data.
                var text = Encoding.GetEncoding(28591).GetString(buffer, offset, count);
                // Only a chunk containing /Duplex triggers rewriting; a /Tumble in a chunk without
                // /Duplex is left alone, and scanning goes on.
                if (text.IndexOf("/Duplex") > 0)
                {
                    // Each "/Duplex true|false" (one or more spaces) becomes /Duplex true unless
                    // OneSided was requested; /Tumble is true only for TwoSidedShortEdge. For
                    // example, TwoSidedLongEdge gives /Duplex true and /Tumble false.
                    text = Regex.Replace(text, "/Duplex[ ]+(true|false)", string.Format("/Duplex {0}", _sides == SidesOption.OneSided ? "false" : "true"));
                    text = Regex.Replace(text, "/Tumble[ ]+(true|false)",
                        string.Format("/Tumble {0}", _sides == SidesOption.TwoSidedShortEdge ? "true" : "false"));
                    ProcessPdl = false;
                    // The rewritten chunk can differ in length from count (false to true drops a
                    // byte), so data.Length is written instead.
                    var data = Encoding.GetEncoding(28591).GetBytes(text);
                    _stream.Write(data, 0, data.Length);
                }
                else
                {
                    _stream.Write(buffer , offset, count);    
                }
                
            }
            // or just passthrough
            else
            {
                _stream.Write(buffer, offset, count);
            }
        }
    }
}
