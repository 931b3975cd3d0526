/*
 * Process makes one pass over the job file. Header lines are read one at a time and are copied,
 * rewritten, or followed by added settings. The first line that is not header, and the rest of the
 * file after it, go through a PDL stream that is chosen once the header is over. Prepare is the
 * entry point for LPR and raw printing and returns a temporary file that the caller deletes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.Ipp.PdlStream;

namespace ZenmeBex.Ipp
{
    /// <summary>
    /// Writes a copy's job into a stream with its PJL header brought in line with the print
    /// options (copies, sides, colour); the data after ENTER LANGUAGE goes through the PDL stream
    /// that rewrites the sides setting of that language. A job without PJL is only passed through
    /// the PDL stream of the job's PDL.
    /// </summary>
    public class PjlChanger
    {
        private const int BufferLength = 65536;

        private static readonly Regex SetLine = new Regex(@"^@PJL\s+SET\s+(?<name>[^=]+?)\s*=\s*(?<value>.*)$", RegexOptions.IgnoreCase);

        private static readonly Regex EnterLine = new Regex(@"^@PJL\s+ENTER\s+LANGUAGE\s*=\s*(?<language>[A-Za-z]+)", RegexOptions.IgnoreCase);

        private readonly Stream _output;

        public PjlChanger(Stream output)
        {
            _output = output;
        }

        /// <summary>
        /// For LPR and raw printing, where the options can only reach the printer inside the job:
        /// a temporary changed copy of the job when the changer is enabled and the options change
        /// something, else the job's own file.
        /// </summary>
        internal static string Prepare(Copy copy, PrintOptions options, bool enableChanger)
        {
            // With the changer off, no options, or nothing changed, the job file itself is used
            // and no temporary file is made.
            if (!enableChanger || options == null || !options.IsChanged())
            {
                return copy.Job.DataFile;
            }
            var filename = Path.GetTempFileName();
            using (var stream = File.Open(filename, FileMode.Create))
            {
                new PjlChanger(stream).Process(copy, options);
            }
            return filename;
        }

        public void Process(Copy copy, PrintOptions options)
        {
            // Null options become defaults, so the rest can read them without null checks.
            options = options ?? new PrintOptions();
            using (var input = File.OpenRead(copy.Job.DataFile))
            {
                // Starts as the job's recorded PDL; an ENTER LANGUAGE line in the header replaces
                // it.
                var pdl = copy.Job.Pdl;
                var state = ParserState.NotInitialized;
                // Settings the header already has, so WriteMissing adds only the others.
                var seen = new List<PjlSetProperty>();
                var line = ReadLine(input);
                while (line != null)
                {
                    // A line that starts with PjlConstants.PjlHeader has those bytes skipped for
                    // parsing but kept in the output.
                    var prefix = StartsWith(line, PjlConstants.PjlHeader) ? PjlConstants.PjlHeader.Length : 0;
                    if (state == ParserState.NotInitialized && prefix == 0)
                    {
                        // Not a PJL job: the whole file is PDL data.
                        break;
                    }
                    // ASCII decoding with the line ending removed, so "@PJL SET QTY=2\r\n" parses
                    // as "@PJL SET QTY=2".
                    var text = Encoding.ASCII.GetString(line, prefix, line.Length - prefix).TrimEnd('\r', '\n');
                    var type = Type(text);
                    // Blank lines and anything starting with "@PJL" stay header lines even when
                    // Type cannot classify them.
                    if (type == PjlType.Other && !text.StartsWith("@PJL", StringComparison.OrdinalIgnoreCase) && text.Trim().Length > 0)
                    {
                        // The header ended without ENTER LANGUAGE: this line is already PDL data.
                        if (state == ParserState.Header)
                        {
                            // When the very first line after the prefix is already data, state is
                            // still NotInitialized and nothing is added.
                            WriteMissing(seen, options);
                        }
                        // The line just read stays in line and is written through the PDL stream
                        // after the loop.
                        break;
                    }
                    state = ParserState.Header;
                    if (type == PjlType.Enter)
                    {
                        // Missing settings go in before ENTER LANGUAGE so they are part of the
                        // header.
                        WriteMissing(seen, options);
                        pdl = PdlHelper.FromPjl(EnterLine.Match(text).Groups["language"].Value);
                        Write(line);
                        // The next line is read before leaving so that line holds the first PDL
                        // line; the ENTER LANGUAGE line itself bypasses the PDL stream.
                        line = ReadLine(input);
                        break;
                    }
                    if (type == PjlType.Set)
                    {
                        var match = SetLine.Match(text);
                        var property = Property(match.Groups["name"].Value);
                        // Recorded even when the value is kept, so a SET line the options leave
                        // alone still counts as present.
                        seen.Add(property);
                        var value = NewValue(property, options);
                        if (value != null)
                        {
                            // Only the prefix bytes come from the original line; the rest is a
                            // fresh line ending in CRLF that keeps the original name, e.g. "@PJL
                            // SET LPARM:PCL COPIES=1".
                            _output.Write(line, 0, prefix);
                            WriteLine($"@PJL SET {match.Groups["name"].Value}={value}");
                            line = ReadLine(input);
                            continue;
                        }
                    }
                    // Other header lines (JOB, COMMENT, SET lines whose value is kept, and so on)
                    // are copied byte for byte, line ending included.
                    Write(line);
                    line = ReadLine(input);
                }

                // Chosen after the header so that a PDL named by ENTER LANGUAGE decides it; a file
                // that ends inside the header gets no added settings.
                var target = PdlStream(pdl, options.Sides);
                if (line != null)
                {
                    // The line that ended the loop, or the whole first line of a file without PJL,
                    // is PDL data and must pass through the same stream.
                    target.Write(line, 0, line.Length);
                }
                var buffer = new byte[BufferLength];
                var read = input.Read(buffer, 0, BufferLength);
                while (read != 0)
                {
                    target.Write(buffer, 0, read);
                    read = input.Read(buffer, 0, BufferLength);
                }
                // Flushed, not disposed: disposing a BasePdlStream would dispose _output, which
                // the caller closes.
                target.Flush();
            }
        }

        private BasePdlStream PdlStream(Pdl pdl, SidesOption sides)
        {
            // With no sides selected, nothing in the PDL needs rewriting, whatever the language.
            if (sides == SidesOption.NotSelected)
            {
                return new BasePdlStream(_output, sides);
            }
            switch (pdl)
            {
                case Pdl.Ps3:
                    return new PostScriptStream(_output, sides);
                case Pdl.Pcl5:
                    return new Pcl5Stream(_output, sides);
                case Pdl.Pclxl:
                    return new PclxlStream(_output, sides);
                default:
                    return new BasePdlStream(_output, sides);
            }
        }

        /// <summary>
        /// QTY carries the requested copies and COPIES is set to 1, so the two never multiply.
        /// Null leaves the line as it is.
        /// </summary>
        private static string NewValue(PjlSetProperty property, PrintOptions options)
        {
            // Example with Copies=3, Sides=TwoSidedShortEdge and Color=Monochrome: QTY becomes 3,
            // COPIES 1, DUPLEX ON, BINDING SHORTEDGE, RENDERMODE GRAYSCALE, PLANESINUSE 1 and
            // GRAYSCALE ON. Copies of 0 or less leaves both count lines as they are.
            switch (property)
            {
                case PjlSetProperty.Qty:
                    return options.Copies > 0 ? options.Copies.ToString() : null;
                case PjlSetProperty.Copies:
                    return options.Copies > 0 ? "1" : null;
                case PjlSetProperty.Duplex:
                    return options.Sides == SidesOption.NotSelected ? null : options.Sides == SidesOption.OneSided ? "OFF" : "ON";
                case PjlSetProperty.Binding:
                    return options.Sides == SidesOption.TwoSidedLongEdge ? "LONGEDGE" : options.Sides == SidesOption.TwoSidedShortEdge ? "SHORTEDGE" : null;
                case PjlSetProperty.Rendermode:
                    return options.Color == ColorOption.Color ? "COLOR" : options.Color == ColorOption.Monochrome ? "GRAYSCALE" : null;
                case PjlSetProperty.Planesinuse:
                    return options.Color == ColorOption.Color ? "3" : options.Color == ColorOption.Monochrome ? "1" : null;
                case PjlSetProperty.Grayscale:
                    return options.Color == ColorOption.Color ? "OFF" : options.Color == ColorOption.Monochrome ? "ON" : null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Adds the settings the options ask for that the header did not have.
        /// </summary>
        private void WriteMissing(ICollection<PjlSetProperty> seen, PrintOptions options)
        {
            // Only QTY is added, never COPIES: a header with COPIES=2 and Copies=3 ends with
            // COPIES rewritten to 1 and QTY=3 added.
            if (options.Copies > 0 && !seen.Contains(PjlSetProperty.Qty))
            {
                WriteLine($"@PJL SET QTY={options.Copies}");
            }
            if (options.Sides != SidesOption.NotSelected && !seen.Contains(PjlSetProperty.Duplex))
            {
                WriteLine($"@PJL SET DUPLEX={NewValue(PjlSetProperty.Duplex, options)}");
            }
            // BINDING is added only for two-sided printing, where NewValue gives LONGEDGE or
            // SHORTEDGE rather than null.
            if (options.Sides != SidesOption.NotSelected && options.Sides != SidesOption.OneSided && !seen.Contains(PjlSetProperty.Binding))
            {
                WriteLine($"@PJL SET BINDING={NewValue(PjlSetProperty.Binding, options)}");
            }
            // Any one of the three colour settings counts as present; otherwise RENDERMODE alone
            // is added.
            if (options.Color != ColorOption.NotSelected && !seen.Any(e => e == PjlSetProperty.Rendermode || e == PjlSetProperty.Planesinuse || e == PjlSetProperty.Grayscale))
            {
                WriteLine($"@PJL SET RENDERMODE={NewValue(PjlSetProperty.Rendermode, options)}");
            }
        }

        private static PjlType Type(string text)
        {
            // Splitting on spaces and tabs makes "@pjl   set" count like "@PJL SET"; a line of
            // just "@PJL" has one word and is Other.
            var words = text.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 2 || !words[0].Equals("@PJL", StringComparison.OrdinalIgnoreCase))
            {
                return PjlType.Other;
            }
            switch (words[1].ToUpperInvariant())
            {
                case "SET":
                    return PjlType.Set;
                case "COMMENT":
                    return PjlType.Comment;
                case "JOB":
                    return PjlType.Job;
                case "XCPT":
                    return PjlType.Xcpt;
                case "ENTER":
                    return PjlType.Enter;
                default:
                    return PjlType.Other;
            }
        }

        /// <summary>
        /// The variable is the last word of the name, so "LPARM:PCL COPIES" is Copies too.
        /// </summary>
        private static PjlSetProperty Property(string name)
        {
            // An empty name, from a SET line SetLine cannot match such as "@PJL SET X", gives
            // Other, as does any word Enum.TryParse cannot map, so NewValue keeps the line.
            var variable = name.Split(' ', ':').Last();
            PjlSetProperty result;
            return Enum.TryParse(variable, true, out result) ? result : PjlSetProperty.Other;
        }

        private static bool StartsWith(byte[] line, byte[] prefix)
        {
            if (line.Length < prefix.Length)
            {
                return false;
            }
            for (var i = 0; i < prefix.Length; i++)
            {
                if (line[i] != prefix[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads up to and including the next LF; null at the end of the file.
        /// </summary>
        private static byte[] ReadLine(Stream input)
        {
            // Bytes are read one at a time so the stream stops right after the LF, and the block
            // copy in Process resumes at the next byte.
            var bytes = new List<byte>();
            int value;
            while ((value = input.ReadByte()) != -1)
            {
                bytes.Add((byte)value);
                if (value == '\n')
                {
                    break;
                }
            }
            // A last line without LF is returned as it is, and CR is kept, so the line's bytes can
            // be written back unchanged.
            return bytes.Count == 0 ? null : bytes.ToArray();
        }

        private void Write(byte[] line)
        {
            _output.Write(line, 0, line.Length);
        }

        private void WriteLine(string text)
        {
            // Added and rewritten lines always end in CRLF, whatever ending the job's own lines
            // use.
            var bytes = Encoding.ASCII.GetBytes(text + "\r\n");
            _output.Write(bytes, 0, bytes.Length);
        }
    }
}
