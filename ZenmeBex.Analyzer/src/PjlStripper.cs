/*
 * Splits a PJL-prefixed stream into a temporary file holding the printer data and a text copy of
 * the PJL header. Strip reads 64 KiB chunks; until the enter-language pattern is found each chunk
 * is kept as text, and on the first match PjlConstants.PjlHeader is written followed by the chunk
 * from the match onward, after which chunks are copied as they are. The collected header text then
 * goes to XpifPjlParser, and PjlInfo is null when that parser finds no usable XPIF data. If the
 * pattern never matches, the output file stays empty.
 */
using System.IO;
using ZenmeBex.Contracts.Utils;
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace ZenmeBex.Analyzer
{
    public class PjlStripper
    {
        private StringBuilder Pjl { get; set; }
        public string Filename { get; set; }
        public PjlInfo PjlInfo { get; set; }

        private const int BufferLength = 65536;

        private bool _inHeader = true;
        private readonly Stream _reader;

        public PjlStripper(Stream input)
        {
            _reader = input;
            Pjl = new StringBuilder();
        }

        public string Strip()
        {
            Filename = Path.GetTempFileName();

            using (var destination = new BinaryWriter(File.Open(Filename, FileMode.Create)))
            {
                var buffer = new byte[BufferLength];
                int bytes;
                do
                {
                    bytes = _reader.Read(buffer, 0, BufferLength);
                    if(_inHeader)
                    {
                        // ASCII decoding gives one character per byte, so match.Index can be used
                        // directly as an offset into buffer.
                        var chunk = Encoding.ASCII.GetString(buffer, 0, bytes);
                        var match = Regex.Match(chunk, PjlConstants.EnterLanguage);
                        if(match.Success)
                        {
                            _inHeader = false;
                            var langOffset = match.Index;

                            destination.Write(PjlConstants.PjlHeader, 0, PjlConstants.PjlHeader.Length);

                            destination.Write(buffer, langOffset, bytes - langOffset);

                            // Copy pjl to the new string buider to analyze it
                            Pjl.Append(chunk.Substring(0, langOffset + match.Length));
                        }
                        else
                        {
                            Pjl.Append(chunk);
                        }
                    }
                    else
                    {
                        destination.Write(buffer, 0, bytes);
                    }
                }
                while (bytes != 0);
            }

            var parser = new XpifPjlParser();
            parser.Parse(Pjl.ToString());
            this.PjlInfo = parser.Info;

            return Filename;
        }
    }
}
