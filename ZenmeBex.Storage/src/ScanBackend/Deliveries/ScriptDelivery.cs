/*
 * Runs an external program for each scan block, with the program and argument template read as
 * JSON from ConnectionString. Placeholders in the template are replaced by paths quoted for the
 * Windows command line, and each process is awaited before the next block starts, so blocks run
 * one at a time.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using ZenmeBex.Contracts.Configuration;

namespace ZenmeBex.ScanBackend.Deliveries
{
    public class ScriptDelivery : BaseDelivery
    {
        public override bool CanDeliver()
        {
            return true;
        }

        public override void DoDelivery(IList<ScanBlock> blocks)
        {
            var sc = JsonConvert.DeserializeObject<ScriptConfiguration>(ConnectionString);
            foreach (var block in blocks)
            {
                var directory = Path.GetDirectoryName(block.FilePath);

                var src = Path.Combine(directory, block.Filename);
                // The file is copied under its display Filename next to the source, overwriting
                // any earlier copy, and the script receives that copy; [filename] and [file_name]
                // both map to it.
                File.Copy(block.FilePath, src, true);

                var arguments = ReplaceArgument(ReplaceArgument(sc.Arguments ?? string.Empty, "[filename]", src),
                    "[file_name]", src);

                if (block.MetadataPath != null)
                {
                    var metadata = Path.Combine(directory, block.MetadataFilename);
                    File.Copy(block.MetadataPath, metadata, true);
                    arguments = ReplaceArgument(arguments, "[metadata]", metadata);
                }

                Log.Trace("Executing {0} {1}...", sc.Script, arguments);
                var process = Process.Start(sc.Script, arguments);
                if (process != null)
                {
                    process.WaitForExit();
                }
                else
                {
                    Log.Error("Cannot execute script.");
                }
            }
        }

        public override void DoReportDelivery(IList<ScanBlock> blocks)
        {
            var sc = JsonConvert.DeserializeObject<ScriptConfiguration>(ConnectionString);
            foreach (var block in blocks)
            {
                // Reports pass the original file path without copying, and only [filename] is
                // replaced.
                var arguments = ReplaceArgument(sc.Arguments ?? string.Empty, "[filename]", block.FilePath);
                Log.Trace("Executing {0} {1}...", sc.Script, arguments);
                var process = Process.Start(sc.Script, arguments);
                if (process != null)
                {
                    process.WaitForExit();
                }
                else
                {
                    Log.Error("Cannot execute script.");
                }
            }
        }

        private static string ReplaceArgument(string arguments, string placeholder, string value)
        {
            var quoted = QuoteArgument(value);
            // The quoted form of the placeholder is replaced first, so a template that already
            // wraps it in quotes does not end up with doubled quotes.
            return arguments
                .Replace("\"" + placeholder + "\"", quoted)
                .Replace(placeholder, quoted);
        }

        private static string QuoteArgument(string value)
        {
            // Backslashes are counted and only doubled where they precede a quote or the closing
            // quote. Example: a"b becomes "a\"b", and C:\dir\ becomes "C:\dir\\".
            var sb = new StringBuilder("\"");
            var backslashes = 0;
            foreach (var c in value)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }

                sb.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                backslashes = 0;
                sb.Append(c);
            }

            sb.Append('\\', backslashes * 2).Append('"');
            return sb.ToString();
        }
    }
}
